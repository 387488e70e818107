/*
 * Builds the hero unlock panel when the scene starts. It reads each HeroN preference and packs
 * unlocked hero sprites into the first slots. It moves the slider to the unlocked count out of 13
 * and marks heroes seen unlocked for the first time with an animated badge.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSystemController : MonoBehaviour {

    public Sprite unlockedSprite;
    public Sprite[] heroSprites;
    public Image[] heroes;
    public int unlockIndex;
    public Slider levelSlider;
    public GameObject[] newUnlocked;
    public int unlockedRound;
    
    void Start () {
        levelSlider.maxValue = 13;
        // These four heroes are stored as unlocked on every start, whatever was saved before.
        PlayerPrefs.SetInt("Hero3", 1);
        PlayerPrefs.SetInt("Hero5", 1);
        PlayerPrefs.SetInt("Hero7", 1);
        PlayerPrefs.SetInt("Hero2", 1);

        for (int heroesNumber = 0; heroesNumber < heroes.Length; heroesNumber++)
        {
               
            string heroName = string.Format("Hero{0}", heroesNumber);
            unlockIndex = PlayerPrefs.GetInt(heroName);

            if (unlockIndex == 0)
            {
                heroes[heroesNumber].sprite = unlockedSprite;
            }

            else if (unlockIndex >= 1)
            {
                unlockedRound++;
                // Unlocked heroes fill slots in unlock order rather than by hero number; e.g. if
                // heroes 2 and 3 are the first unlocked, their sprites go to slots 0 and 1.
                heroes[unlockedRound - 1].sprite = heroSprites[heroesNumber];
                levelSlider.value = unlockedRound;
                string unlockedName = string.Format("Unlock_{0}", heroesNumber);
                Debug.Log("The unlocked name is " + unlockedName + "  " + PlayerPrefs.GetInt(unlockedName));
                // The Unlock_N preference records that the badge was shown, so the badge appears
                // only on the first start after that hero unlocks.
                if (PlayerPrefs.GetInt(unlockedName) != 1)
                {
                    PlayerPrefs.SetInt(unlockedName, 1);
                    newUnlocked[heroesNumber].SetActive(true);
                    newUnlocked[heroesNumber].GetComponent<Animator>().enabled = true;
                    
                }

                else
                {
                    newUnlocked[heroesNumber].SetActive(false);
                }

            }
        }


    }

    private void Update()
    {
        // Only the first six badges switch to unscaled time, which lets them animate while
        // timeScale is 0.
        for(int newUnlockedNumber = 0; newUnlockedNumber < 6; newUnlockedNumber++)
        {
            if(newUnlocked[newUnlockedNumber] != null && newUnlocked[newUnlockedNumber].activeSelf)
            {
                newUnlocked[newUnlockedNumber].GetComponent<Animator>().updateMode = AnimatorUpdateMode.UnscaledTime;

            }
        }
    }
}

/*
 * Builds the stage-select screen from saved PlayerPrefs progress and sends button presses on to
 * the LevelLoader. Start takes one of two paths. Until FirstStageScene is set to 1, every hero
 * button is disabled and the middle button leads only to the tutorial. After that, each hero's
 * saved integer picks its button sprite, lock overlay and whether it can be clicked, and Hero13
 * decides what the middle button shows and loads. The LoadHero methods read the same keys again at
 * click time and store a stage name under the LevelLoader string key alongside the level load.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageSceneController : MonoBehaviour {



    /// <summary>
    /// Hero buttons in save-key order: index 0 is Hero1 through index 11 for Hero12, so Start needs
    /// at least twelve entries, each with an Image and a Button component.
    /// </summary>
    public GameObject[] heroButtons;
    /// <summary>
    /// Sprites indexed like heroButtons. Start uses heroNormalImage when a hero's value is 1,
    /// heroStrongImage when it is 2 and unlockedImage when it is above 2, so each array needs at
    /// least twelve entries.
    /// </summary>
    public Sprite[] heroNormalImage;
    public Sprite[] heroStrongImage;
    public LevelLoader levelLoader;
    public Sprite[] unlockedImage;
    /// <summary>
    /// Lock overlays shifted by one against heroButtons: lockedImage[k] belongs to heroButtons[k +
    /// 1], so Hero1 has none and Start reads indices 0 to 10.
    /// </summary>
    public GameObject[] lockedImage;

    /// <summary>
    /// Shown on every hero button during the first visit, before FirstStageScene is 1.
    /// </summary>
    public Sprite firstTimeGameImage;

    /// <summary>
    /// Middle button sprite for the first visit. The tutorialEffect object below is turned on for
    /// that visit and off on every later one.
    /// </summary>
    public Sprite tutorialScene;

    public GameObject tutorialEffect;

    /// <summary>
    /// Middle button sprites chosen by Hero13: tormetraScene for 1, infinityScene above 2, and
    /// lockedTormetraScene for anything else, including 0 and 2.
    /// </summary>
    public Sprite tormetraScene;

    public Sprite lockedTormetraScene;

    public Sprite infinityScene;

    /// <summary>
    /// Start adds this button's click listener, so the scene it loads depends on saved progress:
    /// the tutorial on the first visit, the Hero13 scenes afterwards.
    /// </summary>
    public GameObject middleButton;

    /// <summary>
    /// Hidden at the start of every visit and shown only when HiddenScene is 1.
    /// </summary>
    public GameObject hiddenMissionButton;

    /// <summary>
    /// Made non-interactable during the first visit and interactable once FirstStageScene is 1.
    /// </summary>
    [Header("Bottom Buttons")]
    public GameObject tutorialButton;


    // Use this for initialization
    void Start () {
        // timeScale is global and survives scene loads, so setting it to 1 undoes any pause left
        // by the previous scene.
        Time.timeScale = 1;
        hiddenMissionButton.SetActive(false);

        // PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install takes this
        // first-visit branch; only a stored 1 leads to the progress branch. Nothing in this class
        // writes FirstStageScene.
        if (PlayerPrefs.GetInt("FirstStageScene")!=1)
        {
            for (int i = 0; i < heroButtons.Length; i++)
            {
                // Each hero button gets the placeholder sprite and has its Button component
                // disabled, so none of them responds to clicks.
                heroButtons[i].GetComponent<Image>().sprite = firstTimeGameImage;
                heroButtons[i].GetComponent<Button>().enabled = false;
            }
            middleButton.GetComponent<Image>().sprite = tutorialScene;
            tutorialEffect.SetActive(true);
            // The middle button is the only way into the tutorial during the first visit, because
            // the bottom tutorial button is made non-interactable next.
            middleButton.GetComponent<Button>().onClick.AddListener(LoadTutorialScene);
            tutorialButton.GetComponent<Button>().interactable = false;
        }
        else
        {
           
            tutorialEffect.SetActive(false);

            tutorialButton.GetComponent<Button>().interactable = true;

            // Locks every hero button after the first before the per-hero checks run, and each
            // check then opens only what the saved value allows. Example: with Hero2 unset (0),
            // none of the Hero2 branches match, so heroButtons[1] stays non-interactable and
            // lockedImage[0] stays visible.
            for (int i = 1; i < heroButtons.Length; i ++)
            {
                lockedImage[i - 1].SetActive(true);
                heroButtons[i].GetComponent<Button>().interactable = false;
            }

            //Hero1
            if (PlayerPrefs.GetInt("Hero1") == 1)
            {
                // Hero1 has no lock overlay and is not locked by the loop above, so when Hero1 is
                // 0 its button keeps whatever sprite and interactability the scene gave it.
                heroButtons[0].GetComponent<Image>().sprite = heroNormalImage[0];
                heroButtons[0].GetComponent<Button>().interactable = true;
            }
            else if (PlayerPrefs.GetInt("Hero1") == 2)
            {
                // A value of 2 shows the strong sprite, and whether the button can be clicked
                // depends on another key checked below.
                heroButtons[0].GetComponent<Image>().sprite = heroStrongImage[0];

                if (PlayerPrefs.GetInt("Hero12") == 2)
                {
                    heroButtons[0].GetComponent<Button>().interactable = true;
                }
                else
                {
                    heroButtons[0].GetComponent<Button>().interactable = false;
                }
            }
            else if (PlayerPrefs.GetInt("Hero1") > 2)
            {
                // Any value above 2 counts as unlocked, so the sprite and the click open
                // regardless of other keys.
                heroButtons[0].GetComponent<Image>().sprite = unlockedImage[0];
                heroButtons[0].GetComponent<Button>().interactable = true;
            }

            //Hero2
            if (PlayerPrefs.GetInt("Hero2") == 1)
            {
                // Each hero from Hero2 on follows the same three cases. At 1 the button opens and
                // the lock hides. At 2 the lock hides, but the button opens only if the previous
                // hero's value is above 2. Above 2 it opens with no further check.
                heroButtons[1].GetComponent<Image>().sprite = heroNormalImage[1];
                heroButtons[1].GetComponent<Button>().interactable = true;
                lockedImage[0].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero2") == 2)
            {
                heroButtons[1].GetComponent<Image>().sprite = heroStrongImage[1];
                lockedImage[0].SetActive(false);

                // Example: Hero2 = 2 and Hero1 = 3 give the strong sprite and a clickable button.
                // With Hero1 = 1 the lock overlay is gone, but the button stays non-interactable
                // from the loop.
                if (PlayerPrefs.GetInt("Hero1") >2)
                {
                heroButtons[1].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero2") > 2)
            {
                heroButtons[1].GetComponent<Image>().sprite = unlockedImage[1];
                heroButtons[1].GetComponent<Button>().interactable = true;
                lockedImage[0].SetActive(false);
            }

            //Hero3
            if (PlayerPrefs.GetInt("Hero3") == 1)
            {
                heroButtons[2].GetComponent<Image>().sprite = heroNormalImage[2];
                heroButtons[2].GetComponent<Button>().interactable = true;
                lockedImage[1].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero3") == 2)
            {
                heroButtons[2].GetComponent<Image>().sprite = heroStrongImage[2];
                lockedImage[1].SetActive(false);
                // Same gate as Hero2: Hero3 at 2 waits for Hero2 to be above 2.
                if(PlayerPrefs.GetInt("Hero2") > 2)
                {
                    heroButtons[2].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero3") > 2)
            {
                heroButtons[2].GetComponent<Image>().sprite = unlockedImage[2];
                heroButtons[2].GetComponent<Button>().interactable = true;
                lockedImage[1].SetActive(false);
            }

            //Hero4
            if (PlayerPrefs.GetInt("Hero4") == 1)
            {
                heroButtons[3].GetComponent<Image>().sprite = heroNormalImage[3];
                heroButtons[3].GetComponent<Button>().interactable = true;
                lockedImage[2].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero4") == 2)
            {
                heroButtons[3].GetComponent<Image>().sprite = heroStrongImage[3];
                lockedImage[2].SetActive(false);
                if (PlayerPrefs.GetInt("Hero3") > 2)
                {
                    heroButtons[3].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero4") > 2)
            {
                heroButtons[3].GetComponent<Image>().sprite = unlockedImage[3];
                heroButtons[3].GetComponent<Button>().interactable = true;
                lockedImage[2].SetActive(false);
            }

            //Hero5
            if (PlayerPrefs.GetInt("Hero5") == 1)
            {
                heroButtons[4].GetComponent<Image>().sprite = heroNormalImage[4];
                heroButtons[4].GetComponent<Button>().interactable = true;
                lockedImage[3].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero5") == 2)
            {
                heroButtons[4].GetComponent<Image>().sprite = heroStrongImage[4];
                lockedImage[3].SetActive(false);
                // The chain continues one step back per hero, so a strong stage opens only after
                // the hero before it has moved beyond 2.
                if (PlayerPrefs.GetInt("Hero4") > 2)
                {
                    heroButtons[4].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero5") >2)
            {
                heroButtons[4].GetComponent<Image>().sprite = unlockedImage[4];
                heroButtons[4].GetComponent<Button>().interactable = true;
                lockedImage[3].SetActive(false);
            }

            //Hero6
            if (PlayerPrefs.GetInt("Hero6") == 1)
            {
                heroButtons[5].GetComponent<Image>().sprite = heroNormalImage[5];
                heroButtons[5].GetComponent<Button>().interactable = true;
                lockedImage[4].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero6") == 2)
            {
                heroButtons[5].GetComponent<Image>().sprite = heroStrongImage[5];
                lockedImage[4].SetActive(false);
                if (PlayerPrefs.GetInt("Hero5") > 2)
                {
                    heroButtons[5].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero6") >2)
            {
                heroButtons[5].GetComponent<Image>().sprite = unlockedImage[5];
                heroButtons[5].GetComponent<Button>().interactable = true;
                lockedImage[4].SetActive(false);
            }

            //Hero7
            if (PlayerPrefs.GetInt("Hero7") == 1)
            {
                heroButtons[6].GetComponent<Image>().sprite = heroNormalImage[6];
                heroButtons[6].GetComponent<Button>().interactable = true;
                lockedImage[5].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero7") == 2)
            {
                heroButtons[6].GetComponent<Image>().sprite = heroStrongImage[6];
                lockedImage[5].SetActive(false);
                if (PlayerPrefs.GetInt("Hero6") > 2)
                {
                    heroButtons[6].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero7") > 2)
            {
                heroButtons[6].GetComponent<Image>().sprite = unlockedImage[6];
                heroButtons[6].GetComponent<Button>().interactable = true;
                lockedImage[5].SetActive(false);
            }

            //Hero8
            if (PlayerPrefs.GetInt("Hero8") == 1)
            {
                heroButtons[7].GetComponent<Image>().sprite = heroNormalImage[7];
                heroButtons[7].GetComponent<Button>().interactable = true;
                lockedImage[6].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero8") == 2)
            {
                heroButtons[7].GetComponent<Image>().sprite = heroStrongImage[7];
                lockedImage[6].SetActive(false);
                // Hero8 at 2 follows the same gate, checking Hero7.
                if (PlayerPrefs.GetInt("Hero7") > 2)
                {
                    heroButtons[7].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero8") > 2)
            {
                heroButtons[7].GetComponent<Image>().sprite = unlockedImage[7];
                heroButtons[7].GetComponent<Button>().interactable = true;
                lockedImage[6].SetActive(false);
            }


            //Hero9
            if (PlayerPrefs.GetInt("Hero9") == 1)
            {
                heroButtons[8].GetComponent<Image>().sprite = heroNormalImage[8];
                heroButtons[8].GetComponent<Button>().interactable = true;
                lockedImage[7].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero9") == 2)
            {
                heroButtons[8].GetComponent<Image>().sprite = heroStrongImage[8];
                lockedImage[7].SetActive(false);
                if (PlayerPrefs.GetInt("Hero8") > 2)
                {
                    heroButtons[8].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero9") > 2)
            {
                heroButtons[8].GetComponent<Image>().sprite = unlockedImage[8];
                heroButtons[8].GetComponent<Button>().interactable = true;
                lockedImage[7].SetActive(false);
            }
            //Hero10
            if (PlayerPrefs.GetInt("Hero10") == 1)
            {
                heroButtons[9].GetComponent<Image>().sprite = heroNormalImage[9];
                heroButtons[9].GetComponent<Button>().interactable = true;
                lockedImage[8].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero10") == 2)
            {
                heroButtons[9].GetComponent<Image>().sprite = heroStrongImage[9];
                lockedImage[8].SetActive(false);
                if (PlayerPrefs.GetInt("Hero9") > 2)
                {
                    heroButtons[9].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero10") > 2)
            {
                heroButtons[9].GetComponent<Image>().sprite = unlockedImage[9];
                heroButtons[9].GetComponent<Button>().interactable = true;
                lockedImage[8].SetActive(false);
            }
            //Hero11
            if (PlayerPrefs.GetInt("Hero11") == 1)
            {
                heroButtons[10].GetComponent<Image>().sprite = heroNormalImage[10];
                heroButtons[10].GetComponent<Button>().interactable = true;
                lockedImage[9].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero11") == 2)
            {
                heroButtons[10].GetComponent<Image>().sprite = heroStrongImage[10];
                lockedImage[9].SetActive(false);
                // Hero11 at 2 checks Hero10, and Hero12 below checks Hero11 the same way.
                if (PlayerPrefs.GetInt("Hero10") > 2)
                {
                    heroButtons[10].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero11") > 2)
            {
                heroButtons[10].GetComponent<Image>().sprite = unlockedImage[10];
                heroButtons[10].GetComponent<Button>().interactable = true;
                lockedImage[9].SetActive(false);
            }

            //Hero12
            if (PlayerPrefs.GetInt("Hero12") == 1)
            {
                heroButtons[11].GetComponent<Image>().sprite = heroNormalImage[11];
                heroButtons[11].GetComponent<Button>().interactable = true;
                lockedImage[10].SetActive(false);
            }
            else if (PlayerPrefs.GetInt("Hero12") == 2)
            {
                heroButtons[11].GetComponent<Image>().sprite = heroStrongImage[11];
                lockedImage[10].SetActive(false);
                if (PlayerPrefs.GetInt("Hero11") > 2)
                {
                    heroButtons[11].GetComponent<Button>().interactable = true;
                }
            }
            else if (PlayerPrefs.GetInt("Hero12") > 2)
            {
                heroButtons[11].GetComponent<Image>().sprite = unlockedImage[11];
                heroButtons[11].GetComponent<Button>().interactable = true;
                lockedImage[10].SetActive(false);
            }



            //Hero13
            if (PlayerPrefs.GetInt("Hero13") == 1)
            {
                // Hero13 drives the middle button instead of a hero button. At 1 the button gets
                // the Tormetra sprite and listener, and its interactable flag is left as the scene
                // set it.
                middleButton.GetComponent<Image>().sprite = tormetraScene;
                    middleButton.GetComponent<Button>().onClick.AddListener(LoadTormetraScene);
            }
            else if (PlayerPrefs.GetInt("Hero13") > 2)
            {
                // Above 2 the middle button switches to the infinity stage and is explicitly made
                // clickable.
                middleButton.GetComponent<Image>().sprite = infinityScene;
                middleButton.GetComponent<Button>().interactable = true;
                middleButton.GetComponent<Button>().onClick.AddListener(LoadInfinityScene);
            }
            else 
            {
                // Covers 2, 0 and negative values: the middle button shows the locked sprite and
                // cannot be clicked.
                middleButton.GetComponent<Image>().sprite = lockedTormetraScene;
                middleButton.GetComponent<Button>().interactable = false;
            }

            // Checked only after the first visit, so the hidden mission button stays off on a
            // fresh install whatever HiddenScene holds.
            if (PlayerPrefs.GetInt("HiddenScene") == 1)
            {
                hiddenMissionButton.SetActive(true);
            }

        }


    }

    /// <summary>
    /// Attached to the middle button by Start on the first visit; passes level index 5 to the
    /// loader.
    /// </summary>
    public void LoadTutorialScene()
    {
        levelLoader.LoadLevel(5);
    }
    /// <summary>
    /// Each LoadHero method reads its hero's value again at click time. At 1 it stores the stage
    /// name ending in _1, at 2 or more the one ending in _2. Below 1 neither a load nor a write
    /// happens. All of them pass level index 2.
    /// </summary>
    public void LoadHero1Scene()
    {
        if(PlayerPrefs.GetInt("Hero1")==1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero1_1");
        }
        else if(PlayerPrefs.GetInt("Hero1")>=2)
        {
            // Hero1 values of 2 and above, including the unlocked states above 2, all share the _2
            // stage name.
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero1_2");
        }
    }
    public void LoadHero2Scene()
    {
        if (PlayerPrefs.GetInt("Hero2") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero2_1");
        }
        else if (PlayerPrefs.GetInt("Hero2") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero2_2");
        }
    }
    public void LoadHero3Scene()
    {
        if (PlayerPrefs.GetInt("Hero3") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero3_1");
        }
        else if (PlayerPrefs.GetInt("Hero3") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero3_2");
        }
    }
    public void LoadHero4Scene()
    {
        if (PlayerPrefs.GetInt("Hero4") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero4_1");
        }
        else if (PlayerPrefs.GetInt("Hero4") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero4_2");
        }
    }
    public void LoadHero5Scene()
    {
        if (PlayerPrefs.GetInt("Hero5") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero5_1");
            
        }
        else if (PlayerPrefs.GetInt("Hero5") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero5_2");
        }
    }
    public void LoadHero6Scene()
    {
        if (PlayerPrefs.GetInt("Hero6") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero6_1");
        }
        else if (PlayerPrefs.GetInt("Hero6") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero6_2");
        }
    }
    public void LoadHero7Scene()
    {
        if (PlayerPrefs.GetInt("Hero7") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero7_1");
            
        }
        else if (PlayerPrefs.GetInt("Hero7") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero7_2");
        }
    }
    public void LoadHero8Scene()
    {
        if (PlayerPrefs.GetInt("Hero8") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero8_1");
        }
        else if (PlayerPrefs.GetInt("Hero8") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero8_2");
        }
    }
    public void LoadHero9Scene()
    {
        if (PlayerPrefs.GetInt("Hero9") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero9_1");
        }
        else if (PlayerPrefs.GetInt("Hero9") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero9_2");
        }
    }
    public void LoadHero10Scene()
    {
        if (PlayerPrefs.GetInt("Hero10") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero10_1");
        }
        else if (PlayerPrefs.GetInt("Hero10") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero10_2");
        }
    }
    public void LoadHero11Scene()
    {
        if (PlayerPrefs.GetInt("Hero11") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero11_1");
        }
        else if (PlayerPrefs.GetInt("Hero11") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero11_2");
        }
    }
    public void LoadHero12Scene()
    {
        if (PlayerPrefs.GetInt("Hero12") == 1)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero12_1");
        }
        else if (PlayerPrefs.GetInt("Hero12") >= 2)
        {
            levelLoader.LoadLevel(2);
            PlayerPrefs.SetString("LevelLoader", "Hero12_2");
        }
    }

    /// <summary>
    /// Attached by Start when Hero13 is 1; stores the name Hero13 with no _1 or _2 suffix.
    /// </summary>
    public void LoadTormetraScene()
    {
        levelLoader.LoadLevel(2);
        PlayerPrefs.SetString("LevelLoader", "Hero13");
    }

    /// <summary>
    /// Attached by Start when Hero13 is above 2. It passes the same level index as the hero stages
    /// and differs from them only in the string it stores.
    /// </summary>
    public void LoadInfinityScene()
    {
        levelLoader.LoadLevel(2);
        PlayerPrefs.SetString("LevelLoader", "InfinityScene");
    }

    /// <summary>
    /// Passes level index 6 and, unlike the other loads here, stores no LevelLoader name.
    /// </summary>
    public void LoadHiddenScene()
    {
        levelLoader.LoadLevel(6);
    }
}

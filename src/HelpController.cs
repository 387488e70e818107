/*
 * Shows a paged help overlay that pauses the game. On first start (FirstStart preference not 1),
 * or through HelpIsActivated, it hides the game canvases and sets timeScale to 0. HelpNextButton
 * steps through the pages until the last one closes help and resumes time.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpController : MonoBehaviour {

   public Canvas helpCanvas;
   public Canvas gameCanvas;
   public Canvas gameControllCanvas;
   public GameObject[] pages;
   int pageNumber;
   public Animator[] animations;
    // Use this for initialization
    void Start () {
        pageNumber = 0;
        if (PlayerPrefs.GetInt("FirstStart") != 1)
        {
            helpCanvas.enabled = true;
            gameCanvas.enabled = false;
            gameControllCanvas.enabled = false;
            Time.timeScale = 0f;
        }

        else
        {
            helpCanvas.enabled = false;
            gameCanvas.enabled = true;
            gameControllCanvas.enabled = true;
            Time.timeScale = 1f;
        }
	}

    private void Update()
    {
        // Set every frame so these animators keep playing on unscaled time while help holds
        // timeScale at 0.
        for (int animationNumber = 0; animationNumber < animations.Length; animationNumber ++)
        {
            animations[animationNumber].updateMode = AnimatorUpdateMode.UnscaledTime;
        }
        
    }

    public void HelpIsActivated()
    {
        Time.timeScale = 0f;
        helpCanvas.enabled = true;
        gameCanvas.enabled = false;
        gameControllCanvas.enabled = false;
    }

    public void HelpNextButton()
    {
        // Pages run from 0 to 4, so pages needs at least five entries; e.g. on page 3 a press
        // hides page 3, shows page 4 and sets pageNumber to 4.
        if (pageNumber < 4)
        {
            for (int pageId = 0; pageId < pages.Length; pageId++)
            {
                if (pageNumber == pageId)
                {
                    pages[pageId].SetActive(false);
                    pages[pageId + 1].SetActive(true);
                }
            }
            pageNumber++;
            Debug.Log("Page NUmber is" + pageNumber);
        }

        else
        {
            // On page 4 the press hides it, shows page 0 again for the next opening, and returns
            // to the game at normal speed.
            for(int lastPage = 1; lastPage < pages.Length; lastPage++)
            {
                if (pageNumber == lastPage)
                {
                    pages[lastPage].SetActive(false);
                }
            }
            pageNumber = 0;
            pages[pageNumber].SetActive(true);
            helpCanvas.enabled = false;
            gameCanvas.enabled = true;
            gameControllCanvas.enabled = true;
            Time.timeScale = 1f;
            Debug.Log("Quit" + pageNumber);
        }
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Steps through seven story pages on one button, swapping page objects, driving the Animator's
/// "StoryPage" integer and locking the button for two seconds after each press.
/// </summary>
public class StoryAnimationControl : MonoBehaviour
{
    public Animator storyAnime;
    public GameObject[] storyImages;
    public GameObject[] storyText;
    public Button storyButton;

    int pageIndex;

    // Start is called before the first frame update
    void Start()
    {
        // Page 1 is expected to be visible in the scene already; this method only sets the
        // counter.
        pageIndex = 1;
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame and rebinds the button so only the current page's handler is attached.
        storyButton.onClick.RemoveAllListeners();
        if(pageIndex == 1){
            storyButton.onClick.AddListener(Story2);
        }
        else if(pageIndex == 2){
            storyButton.onClick.AddListener(Story3);
        }
        else if(pageIndex == 3){
            storyButton.onClick.AddListener(Story4);
        }
        else if(pageIndex == 4){
            storyButton.onClick.AddListener(Story5);
        }
        else if(pageIndex == 5){
            storyButton.onClick.AddListener(Story6);
        }
        else if(pageIndex == 6){
            storyButton.onClick.AddListener(Story7);
        }
        else if(pageIndex == 7){
            storyButton.onClick.AddListener(CloseStory);
        }
    }

    public void Story2(){
        pageIndex = 2;
        //disable page 1
        storyImages[0].SetActive(false);
        storyText[0].SetActive(false);

        //enable page 2
        storyImages[1].SetActive(true);
        storyText[1].SetActive(true);
        //play animation for page 2
        storyAnime.SetInteger("StoryPage", 2);

        StartCoroutine(PauseButton());
    }

    public void Story3(){
        pageIndex = 3;
        //disable page 2
        storyImages[1].SetActive(false);
        storyText[1].SetActive(false);

        //enable page 3
        storyImages[2].SetActive(true);
        storyText[2].SetActive(true);
        //play animation for page 3
        storyAnime.SetInteger("StoryPage", 3);

        StartCoroutine(PauseButton());
    }

    /// <summary>
    /// Page 4 keeps the third image from page 3 and only swaps text, which is why storyImages runs
    /// one index behind storyText from here on.
    /// </summary>
    public void Story4(){
        pageIndex = 4;
        //disable page 3
        storyText[2].SetActive(false);

        //enable page 4
        storyText[3].SetActive(true);
        //play animation for page 4
        storyAnime.SetInteger("StoryPage", 4);

        StartCoroutine(PauseButton());
    }

    public void Story5(){
        pageIndex = 5;
        //disable page 4
        storyImages[2].SetActive(false);
        storyText[3].SetActive(false);

        //enable page 5
        storyImages[3].SetActive(true);
        storyText[4].SetActive(true);
        //play animation for page 5
        storyAnime.SetInteger("StoryPage", 5);

        StartCoroutine(PauseButton());
    }

    public void Story6(){
        pageIndex = 6;
        //disable page 5
        storyImages[3].SetActive(false);
        storyText[4].SetActive(false);

        //enable page 6
        storyImages[4].SetActive(true);
        storyText[5].SetActive(true);
        //play animation for page 6
        storyAnime.SetInteger("StoryPage", 6);

        StartCoroutine(PauseButton());
    }

    public void Story7(){
        pageIndex = 7;
        //disable page 6
        storyImages[4].SetActive(false);
        storyText[5].SetActive(false);

        //enable page 7
        storyImages[5].SetActive(true);
        storyText[6].SetActive(true);
        //play animation for page 7
        storyAnime.SetInteger("StoryPage", 7);

        StartCoroutine(PauseButton());
    }
    
    public void CloseStory(){
        //play closing animation
        storyAnime.SetInteger("StoryPage", 9);
        storyAnime.SetBool("StoryEnded", true);

        StartCoroutine(PauseButton());
    }

    /// <summary>
    /// Takes no caller here, so it is presumably hooked to an animation event or button that hides
    /// the whole canvas.
    /// </summary>
    public void EndCanvas(){
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Blocks presses for two seconds so one click cannot skip pages while the page animation
    /// plays.
    /// </summary>
    IEnumerator PauseButton(){
        storyButton.interactable = false;
        yield return new WaitForSeconds(2f);
        storyButton.interactable = true;
    }
}

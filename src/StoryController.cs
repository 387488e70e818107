/*
 * On load, shows the opening story unless FirstStageScene is 1, and shows the ending story when
 * EndingStory is 1.
 */
using UnityEngine;

public class StoryController : MonoBehaviour
{

    public GameObject storyCanvas;

    [Header("Ending Story Variables")]
    public GameObject endingCanvas;

    void Start(){
        if(PlayerPrefs.GetInt("FirstStageScene") != 1){
            storyCanvas.SetActive(true);
        }
        else
            storyCanvas.SetActive(false);
        
        if(PlayerPrefs.GetInt("EndingStory") == 1){
            endingCanvas.SetActive(true);
            // Clears the flag so the ending plays only once per request.
            PlayerPrefs.SetInt("EndingStory", 0);
        }
        else
        {
            endingCanvas.SetActive(false);
        }
            
    }

    public void CloseEndingScene(){
        endingCanvas.SetActive(false);
    }

}

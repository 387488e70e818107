/*
 * Shows one tutorial step at a time as the object carrying this script passes through trigger
 * zones tagged TutorialTrigger. Each trigger's name picks an index from 0 to 6 into two parallel
 * arrays. Entering a zone shows that pair and hides all others, and leaving it hides that pair.
 * Only the Move step also starts a 5-second coroutine that hides its explanation while its object
 * stays visible; explanationTimer holds that coroutine so a new one can replace it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TutorialSceneManager : MonoBehaviour
{
    /// <summary>
    /// Step objects, one per index from 0 to 6; the enter loops run over this array's length.
    /// </summary>
    public GameObject[] tutorialObjects;
    /// <summary>
    /// Parallel to tutorialObjects and must have at least as many entries, since the loops index
    /// both arrays with the same i.
    /// </summary>
    public GameObject[] tutorialExplanationObjects;
    /// <summary>
    /// Handle of the running Move-step timer, or null before the first Move entry.
    /// </summary>
    private Coroutine explanationTimer;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "TutorialTrigger")
        {
            // Names are matched exactly, including the leading digit, so a trigger renamed in the
            // scene no longer shows its step.
            if(collision.gameObject.name == "1TutorialTrigger_Move")
            {
                for(int i = 0; i < tutorialObjects.Length; i++)
                {
                    // Index 0 is shown and every other index hidden in one pass, so entering any
                    // zone clears whichever step was showing.
                    if (i == 0)
                    {
                        tutorialObjects[0].SetActive(true);
                        tutorialExplanationObjects[0].SetActive(true);
                        // Stopping the old timer first means re-entering the Move zone restarts
                        // the full 5 seconds, instead of an earlier timer hiding the new
                        // explanation early.
                        if (explanationTimer != null) StopCoroutine(explanationTimer);
                        // WaitForSeconds uses scaled time, so the 5 seconds stretch while
                        // Time.timeScale is below 1 and stall at 0.
                        explanationTimer = StartCoroutine(ObjectInactive(0, 5.0f));
                    }
                    else
                    {
                        tutorialObjects[i].SetActive(false);
                        tutorialExplanationObjects[i].SetActive(false);
                    }
                }
            }
            else if(collision.gameObject.name == "2TutorialTrigger_Attack")
            {
                // Attack step, index 1; it starts no timer, so its explanation stays until the
                // zone is left or another zone is entered. A Move timer still pending only hides
                // explanation 0, which this loop has already hidden.
                for (int i = 0; i < tutorialObjects.Length; i++)
                {
                    if (i == 1)
                    {
                        tutorialObjects[1].SetActive(true);
                        tutorialExplanationObjects[1].SetActive(true);
                    }
                    else
                    {
                        tutorialObjects[i].SetActive(false);
                        tutorialExplanationObjects[i].SetActive(false);
                    }
                }
            }
            else if(collision.gameObject.name == "3TutorialTrigger_Swipe")
            {
                for (int i = 0; i < tutorialObjects.Length; i++)
                {
                    if (i == 2)
                    {
                        tutorialObjects[2].SetActive(true);
                        tutorialExplanationObjects[2].SetActive(true);
                    }
                    else
                    {
                        tutorialObjects[i].SetActive(false);
                        tutorialExplanationObjects[i].SetActive(false);
                    }
                }
            }
            else if(collision.gameObject.name == "4TutorialTrigger_TopUI")
            {
                // The TopUI, LowUI, DestroyEnemy and Summon zones follow the same pattern, with
                // indices 3, 4, 5 and 6.
                for (int i = 0; i < tutorialObjects.Length; i++)
                {
                    if (i == 3)
                    {
                        tutorialObjects[3].SetActive(true);
                        tutorialExplanationObjects[3].SetActive(true);
                    }
                    else
                    {
                        tutorialObjects[i].SetActive(false);
                        tutorialExplanationObjects[i].SetActive(false);
                    }
                }
            }
            else if (collision.gameObject.name == "5TutorialTrigger_LowUI")
            {
                for (int i = 0; i < tutorialObjects.Length; i++)
                {
                    if (i == 4)
                    {
                        tutorialObjects[4].SetActive(true);
                        tutorialExplanationObjects[4].SetActive(true);
                    }
                    else
                    {
                        tutorialObjects[i].SetActive(false);
                        tutorialExplanationObjects[i].SetActive(false);
                    }
                }
            }
            else if (collision.gameObject.name == "6TutorialTrigger_DestroyEnemy")
            {
                for (int i = 0; i < tutorialObjects.Length; i++)
                {
                    if (i == 5)
                    {
                        tutorialObjects[5].SetActive(true);
                        tutorialExplanationObjects[5].SetActive(true);
                    }
                    else
                    {
                        tutorialObjects[i].SetActive(false);
                        tutorialExplanationObjects[i].SetActive(false);
                    }
                }
            }
            else if (collision.gameObject.name == "7TutorialTrigger_Summon")
            {
                for (int i = 0; i < tutorialObjects.Length; i++)
                {
                    if (i == 6)
                    {
                        tutorialObjects[6].SetActive(true);
                        tutorialExplanationObjects[6].SetActive(true);
                    }
                    else
                    {
                        tutorialObjects[i].SetActive(false);
                        tutorialExplanationObjects[i].SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Leaving a zone hides only that zone's pair, so when zones overlap, leaving an older zone
    /// after entering a newer one leaves the newer step showing.
    /// </summary>
    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "TutorialTrigger")
        {
            // Leaving the Move zone does not stop explanationTimer; when the timer fires, it hides
            // explanation 0, which this exit has already hidden.
            if (collision.gameObject.name == "1TutorialTrigger_Move")
            {
                tutorialObjects[0].SetActive(false);
                tutorialExplanationObjects[0].SetActive(false);
            }
            else if (collision.gameObject.name == "2TutorialTrigger_Attack")
            {
                tutorialObjects[1].SetActive(false);
                tutorialExplanationObjects[1].SetActive(false);
            }
            else if (collision.gameObject.name == "3TutorialTrigger_Swipe")
            {
                tutorialObjects[2].SetActive(false);
                tutorialExplanationObjects[2].SetActive(false);
            }
            else if (collision.gameObject.name == "4TutorialTrigger_TopUI")
            {
                tutorialObjects[3].SetActive(false);
                tutorialExplanationObjects[3].SetActive(false);
            }
            else if (collision.gameObject.name == "5TutorialTrigger_LowUI")
            {
                tutorialObjects[4].SetActive(false);
                tutorialExplanationObjects[4].SetActive(false);
            }
            else if (collision.gameObject.name == "6TutorialTrigger_DestroyEnemy")
            {
                tutorialObjects[5].SetActive(false);
                tutorialExplanationObjects[5].SetActive(false);
            }
            else if (collision.gameObject.name == "7TutorialTrigger_Summon")
            {
                tutorialObjects[6].SetActive(false);
                tutorialExplanationObjects[6].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Waits the given seconds and then hides only the explanation at index; the matching tutorial
    /// object is left as it is.
    /// </summary>
    private IEnumerator ObjectInactive(int index, float time)
    {
        yield return new WaitForSeconds(time);
        tutorialExplanationObjects[index].SetActive(false);
    }
}

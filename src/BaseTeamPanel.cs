/*
 * Opens one of three panels (base buttons, team player, team house) under the "CF2-Canvas" canvas,
 * keeping at most one open through activePanel. Opening a panel replaces any other open one, fades
 * the slider and firearm selection images to transparent, and deactivates the summon buttons.
 * Update undoes all of that each frame while activePanel is null, which is the state after the
 * open panel destroys itself. Each Activate method does nothing if a copy of its own panel already
 * exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseTeamPanel : MonoBehaviour
{
    //Panel and PrefabButton Components---------
    public GameObject baseButtonPanel, teamPlayerPanel, teamHousePanel;

    /// <summary>
    /// Header only groups fields in the Unity inspector.
    /// </summary>
    [Header("Slider Components")]
    public GameObject majorSliderFill, majorSliderBackground, minorSliderFill, minorSliderBackground;

    public GameObject majorFirearmButton, minorFirearmButton, majorFirearmSelectionSprite, minorFirearmSelectionSprite;

    [Header("Summon Buttons")]
    public GameObject teamPlayerButton, teamHouseButton, baseAndHouseButton, skillButton;

    /// <summary>
    /// The single panel instance opened by this component. After Destroy, Unity's null comparison
    /// makes it read as null.
    /// </summary>
    public GameObject activePanel;
    //------------------------------------------

    //if there is no active panel, assign back the color for selection items
    void Update()
    {
        // True before any panel is opened and after the open one is destroyed, so the restore
        // below repeats every frame in that state.
        if(activePanel == null)
        {
            // Alpha 1 makes these images visible again after the Activate methods set it to 0.
            majorSliderFill.GetComponent<Image>().color = new Color(255, 255, 255, 1);
            majorSliderBackground.GetComponent<Image>().color = new Color(255, 255, 255, 1);
            minorSliderFill.GetComponent<Image>().color = new Color(255, 255, 255, 1);
            minorSliderBackground.GetComponent<Image>().color = new Color(255, 255, 255, 1);

            majorFirearmButton.GetComponent<Image>().color = new Color(255, 255, 255, 1);
            majorFirearmSelectionSprite.GetComponent<Image>().color = new Color(255, 255, 255, 1);
            minorFirearmButton.GetComponent<Image>().color = new Color(255, 255, 255, 1);
            minorFirearmSelectionSprite.GetComponent<Image>().color = new Color(255, 255, 255, 1);

            // Re-shows the summon buttons deactivated when a panel opened.
            teamPlayerButton.SetActive(true);
            teamHouseButton.SetActive(true);
            skillButton.SetActive(true);
            baseAndHouseButton.SetActive(true);
        }
    }

    public void ActivateBasePanel()
    {
        // Panels are parented to this canvas, found by name, so they render within it.
        GameObject o = GameObject.Find("CF2-Canvas");

        // Clicking again while this panel is open changes nothing, so a second copy is never made.
        if(GameObject.Find("BaseButtonsPanel(Clone)") == null)
        {
            if(activePanel == null)
            {
                activePanel = Instantiate(baseButtonPanel, o.transform) as GameObject;
            }
            else
            {
                // Another panel is open, so it is destroyed and replaced. Destroy is deferred to
                // the end of the frame, so the old and new panels exist together briefly.
                Destroy(activePanel);

                activePanel = Instantiate(baseButtonPanel, o.transform) as GameObject;
            }

            // Alpha 0 hides these images while their objects stay active.
            majorSliderFill.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            majorSliderBackground.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorSliderFill.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorSliderBackground.GetComponent<Image>().color = new Color(255, 255, 255, 0);

            majorFirearmButton.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            majorFirearmSelectionSprite.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorFirearmButton.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorFirearmSelectionSprite.GetComponent<Image>().color = new Color(255, 255, 255, 0);

            // These stay off until Update sees activePanel null.
            teamPlayerButton.SetActive(false);
            teamHouseButton.SetActive(false);
            baseAndHouseButton.SetActive(false);
            skillButton.SetActive(false);
        }

        
    }

    public void ActivateTeamPlayerPanel()
    {
        GameObject o = GameObject.Find("CF2-Canvas");

        // Same flow as ActivateBasePanel for the team player panel.
        if (GameObject.Find("TeamPlayerButtonsPanel(Clone)") == null)
        {
            if (activePanel == null)
            {
                activePanel = Instantiate(teamPlayerPanel, o.transform) as GameObject;
            }
            else
            {
                Destroy(activePanel);

                activePanel = Instantiate(teamPlayerPanel, o.transform) as GameObject;
            }

            majorSliderFill.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            majorSliderBackground.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorSliderFill.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorSliderBackground.GetComponent<Image>().color = new Color(255, 255, 255, 0);

            majorFirearmButton.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            majorFirearmSelectionSprite.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorFirearmButton.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorFirearmSelectionSprite.GetComponent<Image>().color = new Color(255, 255, 255, 0);

            teamPlayerButton.SetActive(false);
            teamHouseButton.SetActive(false);
            baseAndHouseButton.SetActive(false);
            skillButton.SetActive(false);
        }


    }

    public void ActivateTeamHousePanel()
    {
        GameObject o = GameObject.Find("CF2-Canvas");

        // Same flow for the team house panel.
        if (GameObject.Find("TeamHouseButtonsPanel(Clone)") == null)
        {
            if (activePanel == null)
            {
                activePanel = Instantiate(teamHousePanel, o.transform) as GameObject;
            }
            else
            {
                Destroy(activePanel);

                activePanel = Instantiate(teamHousePanel, o.transform) as GameObject;
            }

            majorSliderFill.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            majorSliderBackground.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorSliderFill.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorSliderBackground.GetComponent<Image>().color = new Color(255, 255, 255, 0);

            majorFirearmButton.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            majorFirearmSelectionSprite.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorFirearmButton.GetComponent<Image>().color = new Color(255, 255, 255, 0);
            minorFirearmSelectionSprite.GetComponent<Image>().color = new Color(255, 255, 255, 0);

            teamPlayerButton.SetActive(false);
            teamHouseButton.SetActive(false);
            baseAndHouseButton.SetActive(false);
            skillButton.SetActive(false);
        }


    }
}

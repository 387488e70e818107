/*
 * Lets the player drag the minor skill button away from its slot to discard the skill held there,
 * using the same steps as the major button but on the minor fields of the shared
 * FirearmSkillButtons. While minorName is set, the button follows the pointer. On release it snaps
 * back, or, after a move of more than 150 units, it clears the skill's obtained flag, may zero the
 * Head and Firearm preferences, and resets the slot's name, empty flag, listeners, sprite and
 * slider.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MinorDraggableButton : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public FirearmSkillButtons firearmButtons;
    /// <summary>
    /// Recorded only when a drag starts on a filled slot; every call to OnEndDrag returns the
    /// button here.
    /// </summary>
    Vector3 initialPosition;
    Vector3 endPosition;
    float distance;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        // While the Button is disabled, releasing the pointer at the end of the drag does not
        // invoke onClick; it is re-enabled first thing in OnEndDrag.
        GetComponent<Button>().enabled = false;

        if (firearmButtons.minorName != string.Empty)
        {
            initialPosition = transform.position;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (firearmButtons.minorName != string.Empty)
        {
            // The pointer's screen position becomes the transform position, and the distance test
            // below uses the same units.
            transform.position = eventData.position;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GetComponent<Button>().enabled = true;

        endPosition = transform.position;
        distance = Vector3.Distance(endPosition, initialPosition);

        // A drag from (0,0) to (90,120) measures 150, which is not more than 150, so the skill is
        // kept and the button only snaps back.
        if (distance > 150)
        {
            // Each matched name clears its obtained flag. Head and Firearm drop to 0 only if Head
            // holds the code listed here for that skill (1, 2, 4, 5, 3, 7, 8, 10 in branch order).
            // An unmatched name still empties the slot below.
            if (firearmButtons.minorName == "AimingFire")
            {
                firearmButtons.aimingFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 1)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }                
            }
            else if (firearmButtons.minorName == "TriFire")
            {
                firearmButtons.triFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 2)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.minorName == "FrontEndFire")
            {
                firearmButtons.frontEndFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 4)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.minorName == "ExplodeFire")
            {
                firearmButtons.explodeFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 5)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.minorName == "LaserFire")
            {
                firearmButtons.laserFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 3)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.minorName == "SlowFire")
            {
                firearmButtons.slowFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 7)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.minorName == "ThunderFire")
            {
                firearmButtons.thunderFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 8)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.minorName == "MachineFire")
            {
                firearmButtons.machineFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 10)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }

            // Clears the minor slot: empty name and flag, no click listeners, sprite index 0 of
            // minorButtonSprite, and a slider with max and value both set to 0.
            firearmButtons.minorName = string.Empty;
            firearmButtons.minorIsEmpty = true;
            firearmButtons.minorButton.onClick.RemoveAllListeners();
            firearmButtons.minorButton.GetComponent<Image>().sprite = firearmButtons.minorButtonSprite[0];
            firearmButtons.minorSlider.maxValue = 0;
            firearmButtons.minorSlider.value = 0;
            transform.position = initialPosition;
        }
        else
        {
            transform.position = initialPosition;
        }
    }
}

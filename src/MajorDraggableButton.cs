/*
 * Lets the player drag the major skill button away from its slot to discard the skill held there.
 * While firearmButtons.majorName is set, the button follows the pointer during the drag. On
 * release it snaps back, or, if it has moved more than 150 units, it clears the matching obtained
 * flag on the shared FirearmSkillButtons, may reset the stored Head and Firearm preferences, and
 * empties the slot. Unity's event system calls the handlers in begin, drag, end order.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class MajorDraggableButton : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public FirearmSkillButtons firearmButtons;
    /// <summary>
    /// Where the button sat when a drag of a filled slot began; both outcomes of OnEndDrag move the
    /// button back here.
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
        // Turning the Button off stops the pointer release that ends the drag from also firing its
        // onClick; OnEndDrag turns it back on.
        GetComponent<Button>().enabled = false;

        if (firearmButtons.majorName != string.Empty)
        {
            initialPosition = transform.position;
        }
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (firearmButtons.majorName != string.Empty)
        {
            // Copies the pointer's screen position straight into the transform, so the threshold
            // in OnEndDrag is measured in those same units.
            transform.position = eventData.position;
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        GetComponent<Button>().enabled = true;

        endPosition = transform.position;
        distance = Vector3.Distance(endPosition, initialPosition);

        // Only a drag longer than 150 discards the skill. A move from (100,100) to (220,190) gives
        // exactly 150, so the button just snaps back.
        if (distance > 150)
        {
            // Each branch clears that skill's obtained flag. Head and Firearm are reset to 0 only
            // when the stored Head equals the code this file pairs with the skill: AimingFire 1,
            // TriFire 2, LaserFire 3, FrontEndFire 4, ExplodeFire 5, SlowFire 7, ThunderFire 8,
            // MachineFire 10. A name that matches no branch clears no flag.
            if (firearmButtons.majorName == "AimingFire")
            {
                firearmButtons.aimingFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 1)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }                
            }
            else if (firearmButtons.majorName == "TriFire")
            {
                firearmButtons.triFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 2)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.majorName == "FrontEndFire")
            {
                firearmButtons.frontEndFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 4)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.majorName == "ExplodeFire")
            {
                firearmButtons.explodeFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 5)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.majorName == "LaserFire")
            {
                firearmButtons.laserFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 3)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.majorName == "SlowFire")
            {
                firearmButtons.slowFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 7)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.majorName == "ThunderFire")
            {
                firearmButtons.thunderFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 8)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }
            else if (firearmButtons.majorName == "MachineFire")
            {
                firearmButtons.machineFireIsObtained = false;

                if (PlayerPrefs.GetInt("Head") == 10)
                {
                    PlayerPrefs.SetInt("Head", 0);
                    PlayerPrefs.SetInt("Firearm", 0);
                }
            }

            // The slot is emptied whatever the name was. Sprite 0 and a 0/0 slider show it as
            // empty, and with every onClick listener removed the button has nothing to call until
            // new listeners are added.
            firearmButtons.majorName = string.Empty;
            firearmButtons.majorIsEmpty = true;
            firearmButtons.majorButton.onClick.RemoveAllListeners();
            firearmButtons.majorButton.GetComponent<Image>().sprite = firearmButtons.majorButtonSprite[0];
            firearmButtons.majorSlider.maxValue = 0;
            firearmButtons.majorSlider.value = 0;
            transform.position = initialPosition;
        }
        else
        {
            transform.position = initialPosition;
        }
    }
}

/*
 * Keeps a HUD in step with a player's two equipped firearm slots (major and minor) and one skill
 * slot. Every frame, Update finds the object tagged "Player" and picks the branch whose name
 * matches each slot's string name. That branch mirrors the magazine count into the slot's slider,
 * clamps it to a ceiling that depends on the active character's stored body setting, and starts a
 * five-second refill coroutine when it is below that ceiling. The public firearm methods, meant to
 * be called from buttons, write the chosen firearm into PlayerPrefs and show the selection marker
 * over whichever slot holds it. The refill coroutines share the majorAmmoIsRecovered and
 * minorAmmoIsRecovered flags with Update, so only one refill per slot runs at a time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;

/// <summary>
/// MonoBehaviour that owns the slot buttons, sliders and selection markers, and writes into
/// magazine fields on the PlayerController it finds by tag each frame.
/// </summary>
public class FirearmSkillButtons : MonoBehaviour
{
    /// <summary>
    /// Sprite sets for the three buttons; Start gives each button element 0, and TriggerSkill puts
    /// element 0 back on the skill button once the skill is used.
    /// </summary>
    public Sprite[] majorButtonSprite;
    public Sprite[] minorButtonSprite;
    public Sprite[] skillButtonSprite;

    /// <summary>
    /// Buttons whose Image sprites are swapped here; Update turns each one off once its slot's name
    /// string is empty.
    /// </summary>
    public Button majorButton;
    public Button minorButton;
    public Button skillButton;

    /// <summary>
    /// Emptiness flags for each slot. Start sets all three to true, and the major and minor
    /// branches of Update only run once the matching flag is false.
    /// </summary>
    public bool majorIsEmpty;
    public bool minorIsEmpty;
    public bool skillIsEmpty;

    /// <summary>
    /// Refreshed every frame from the object tagged "Player"; the slot branches read and write its
    /// magazine fields.
    /// </summary>
    public PlayerController player;

    /// <summary>
    /// Sliders that show the magazine of the firearm in each slot. Update writes their value each
    /// frame and sets maxValue only in its fallback branches, where it becomes 0.
    /// </summary>
    public Slider majorSlider;
    public Slider minorSlider;

    /// <summary>
    /// Ownership flags for each firearm. Start clears them, and no code in this class reads them
    /// afterwards.
    /// </summary>
    public bool aimingFireIsObtained;
    public bool triFireIsObtained;
    public bool frontEndFireIsObtained;
    public bool explodeFireIsObtained;
    public bool laserFireIsObtained;
    public bool slowFireIsObtained;
    public bool thunderFireIsObtained;
    public bool machineFireIsObtained;

    /// <summary>
    /// Slot contents, matched against literal names such as "AimingFire" or "TriFire"; an empty
    /// string disables the slot's button in Update.
    /// </summary>
    public string majorName;
    public string minorName;
    public string skillName;

    public int skillNum;

    /// <summary>
    /// Set to true while a refill coroutine for that slot is waiting. Update checks them so it does
    /// not start a second refill on each following frame.
    /// </summary>
    public bool majorAmmoIsRecovered;
    public bool minorAmmoIsRecovered;

    /// <summary>
    /// Highlight objects for the selected slot. Only the firearm methods turn them on; Update hides
    /// them when the slot empties, its slider reaches zero or its name is empty.
    /// </summary>
    public GameObject majorSelectionSprite;
    public GameObject minorSelectionSprite;
    // Start is called before the first frame update
    void Start()
    {
        // Every button starts with sprite 0 of its set, which TriggerSkill also uses for the skill
        // button after the skill fires.
        majorButton.GetComponent<Image>().sprite = majorButtonSprite[0];
        minorButton.GetComponent<Image>().sprite = minorButtonSprite[0];
        skillButton.GetComponent<Image>().sprite = skillButtonSprite[0];

        // All slots begin empty, so both Update chains fall through to their fallback branches
        // until other code fills a slot and clears its flag.
        majorIsEmpty = true;
        minorIsEmpty = true;
        skillIsEmpty = true;

        // Every firearm starts unowned, so any ownership state held in this component must be set
        // after Start.
        aimingFireIsObtained = false;
        triFireIsObtained = false;
        frontEndFireIsObtained = false;
        explodeFireIsObtained = false;
        laserFireIsObtained = false;
        slowFireIsObtained = false;
        thunderFireIsObtained = false;
        machineFireIsObtained = false;

        // No refill is pending at start, so the first frame with a low magazine can start one.
        majorAmmoIsRecovered = false;
        minorAmmoIsRecovered = false;

        // No slot is shown as selected until one of the firearm methods is called.
        majorSelectionSprite.SetActive(false);
        minorSelectionSprite.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Looks up the tagged player again on each frame, so a swapped or respawned player object
        // is picked up. When no object has the tag, the reference from the last frame stays in
        // place.
        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        }

        // Hides a selection marker once its slider shows an empty magazine (value 0 or below), so
        // an emptied firearm no longer appears selected.
        if (majorSlider.value <= 0)
        {
            majorSelectionSprite.SetActive(false);
        }

        if (minorSlider.value <= 0)
        {
            minorSelectionSprite.SetActive(false);
        }

        // Major slot chain: only the branch whose literal name equals majorName runs, and when the
        // slot is empty or the name matches none of them, the fallback at the end zeroes the
        // slider. Each branch has the same four-step shape; only the magazine field and its
        // ceilings change.
        if(!majorIsEmpty && majorName == "AimingFire" )
        {
            // Shows the magazine count before it is clamped or refilled on this frame, so a value
            // raised above the ceiling by a refill can show for one frame.
            majorSlider.value = player.aimingMagazine;

            // Ceiling of 20 when an active character in players[0..2] has a body setting other
            // than 7 under its own key ("Body", "CH2Body" or "CH3Body"). Example: a refill lifts
            // aimingMagazine from 17 to 22, and this frame it is pulled back to 20.
            if (player.aimingMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.aimingMagazine = 20;
            }
            else if(player.aimingMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.aimingMagazine = 30;
            }
            else if (player.aimingMagazine < 30 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(AimingAmmoRecover());
            }
            else if (player.aimingMagazine < 20 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(AimingAmmoRecover());
            }
        }
        else if (!majorIsEmpty && majorName == "TriFire")
        {
            // TriFire uses higher ceilings than the other firearms in this chain: 30 for bodies
            // other than 7 and 45 for body 7, with TriAmmoRecover adding 5 per refill.
            majorSlider.value = player.trishootMagazine;

            // Caps trishootMagazine at 30 for bodies other than 7. Example: 28 plus a refill of 5
            // is 33, which is cut back to 30 here.
            if (player.trishootMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.trishootMagazine = 30;
            }
            else if (player.trishootMagazine >= 45 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.trishootMagazine = 45;
            }
            else if (player.trishootMagazine < 45 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(TriAmmoRecover());
            }
            else if (player.trishootMagazine < 30 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(TriAmmoRecover());
            }
        }
        else if (!majorIsEmpty && majorName == "FrontEndFire")
        {
            // FrontEndFire follows the 20/30 pattern of AimingFire, refilled by
            // FrontEndAmmoRecover.
            majorSlider.value = player.frontEndFireMagazine;

            if (player.frontEndFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.frontEndFireMagazine = 20;
            }
            else if (player.frontEndFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.frontEndFireMagazine = 30;
            }
            else if (player.frontEndFireMagazine < 30 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") ==7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(FrontEndAmmoRecover());
            }
            else if (player.frontEndFireMagazine < 20 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(FrontEndAmmoRecover());
            }
        }
        else if (!majorIsEmpty && majorName == "ExplodeFire")
        {
            // ExplodeFire uses the same 20/30 ceilings, with ExplodeAmmoRecover adding 5 after
            // each five-second wait.
            majorSlider.value = player.explodeFireMagazine;

            if (player.explodeFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.explodeFireMagazine = 20;
            }
            else if (player.explodeFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.explodeFireMagazine = 30;
            }
            else if (player.explodeFireMagazine < 30 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(ExplodeAmmoRecover());
            }
            else if (player.explodeFireMagazine < 20 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(ExplodeAmmoRecover());
            }
        }
        else if (!majorIsEmpty && majorName == "LaserFire")
        {
            // LaserFire: same ceilings, refilled by LaserAmmoRecover.
            majorSlider.value = player.laserFireMagazine;

            if (player.laserFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.laserFireMagazine = 20;
            }
            else if (player.laserFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.laserFireMagazine = 30;
            }
            else if (player.laserFireMagazine < 30 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(LaserAmmoRecover());
            }
            else if (player.laserFireMagazine < 20 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(LaserAmmoRecover());
            }
        }
        else if (!majorIsEmpty && majorName == "SlowFire")
        {
            // SlowFire: same ceilings, refilled by SlowAmmoRecover.
            majorSlider.value = player.slowFireMagazine;

            if (player.slowFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.slowFireMagazine = 20;
            }
            else if (player.slowFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.slowFireMagazine = 30;
            }
            else if (player.slowFireMagazine < 30 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(SlowAmmoRecover());
            }
            else if (player.slowFireMagazine < 20 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(SlowAmmoRecover());
            }
        }
        else if (!majorIsEmpty && majorName == "ThunderFire")
        {
            // ThunderFire: same ceilings, refilled by ThunderAmmoRecover.
            majorSlider.value = player.thunderFireMagazine;

            if (player.thunderFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.thunderFireMagazine = 20;
            }
            else if (player.thunderFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.thunderFireMagazine = 30;
            }
            else if (player.thunderFireMagazine < 30 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(ThunderAmmoRecover());
            }
            else if (player.thunderFireMagazine < 20 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(ThunderAmmoRecover());
            }
        }
        else if (!majorIsEmpty && majorName == "MachineFire")
        {
            // MachineFire: last named case in the major chain, with the same 20/30 ceilings,
            // refilled by MachineAmmoRecover.
            majorSlider.value = player.machineFireMagazine;

            if (player.machineFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.machineFireMagazine = 20;
            }
            else if (player.machineFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.machineFireMagazine = 30;
            }
            else if (player.machineFireMagazine < 30 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(MachineAmmoRecover());
            }
            else if (player.machineFireMagazine < 20 && majorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(MachineAmmoRecover());
            }
        }
        else
        {
            // Reached when the major slot is empty or majorName matches no literal above. The
            // slider is reset to a zero range and the marker hidden on the same frame.
            majorSlider.maxValue = 0;
            majorSlider.value = 0;
            majorSelectionSprite.SetActive(false);
        }

        // Minor slot chain: the same branches and ceilings as the major chain, applied to
        // minorName and minorSlider and guarded by minorAmmoIsRecovered. When both slots name the
        // same firearm, both chains read and clamp that one shared magazine field on the player.
        if (!minorIsEmpty && minorName == "AimingFire")
        {
            // Reads the aiming magazine shared with the major chain; the ceilings below are the
            // same 20 (body not 7) and 30 (body 7).
            minorSlider.value = player.aimingMagazine;

            if (player.aimingMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.aimingMagazine = 20;
            }
            else if (player.aimingMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.aimingMagazine = 30;
            }
            else if (player.aimingMagazine < 30 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(AimingAmmoRecover());
            }
            else if (player.aimingMagazine < 20 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(AimingAmmoRecover());
            }
        }
        else if (!minorIsEmpty && minorName == "TriFire")
        {
            // Minor TriFire uses the 30/45 ceilings, like the major chain.
            minorSlider.value = player.trishootMagazine;

            if (player.trishootMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.trishootMagazine = 30;
            }
            else if (player.trishootMagazine >= 45 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.trishootMagazine = 45;
            }
            else if (player.trishootMagazine < 45 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(TriAmmoRecover());
            }
            else if (player.trishootMagazine < 30 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(TriAmmoRecover());
            }
        }
        else if (!minorIsEmpty && minorName == "FrontEndFire")
        {
            // Minor FrontEndFire: 20/30 ceilings.
            minorSlider.value = player.frontEndFireMagazine;

            if (player.frontEndFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.frontEndFireMagazine = 20;
            }
            else if (player.frontEndFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.frontEndFireMagazine = 30;
            }
            else if (player.frontEndFireMagazine < 30 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(FrontEndAmmoRecover());
            }
            else if (player.frontEndFireMagazine < 20 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(FrontEndAmmoRecover());
            }
        }
        else if (!minorIsEmpty && minorName == "ExplodeFire")
        {
            // Minor ExplodeFire: 20/30 ceilings.
            minorSlider.value = player.explodeFireMagazine;

            if (player.explodeFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.explodeFireMagazine = 20;
            }
            else if (player.explodeFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.explodeFireMagazine = 30;
            }
            else if (player.explodeFireMagazine < 30 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(ExplodeAmmoRecover());
            }
            else if (player.explodeFireMagazine < 20 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(ExplodeAmmoRecover());
            }
        }
        else if (!minorIsEmpty && minorName == "LaserFire")
        {
            // Minor LaserFire: 20/30 ceilings.
            minorSlider.value = player.laserFireMagazine;

            if (player.laserFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.laserFireMagazine = 20;
            }
            else if (player.laserFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.laserFireMagazine = 30;
            }
            else if (player.laserFireMagazine < 30 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(LaserAmmoRecover());
            }
            else if (player.laserFireMagazine < 20 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(LaserAmmoRecover());
            }
        }
        else if (!minorIsEmpty && minorName == "SlowFire")
        {
            // Minor SlowFire: 20/30 ceilings.
            minorSlider.value = player.slowFireMagazine;

            if (player.slowFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.slowFireMagazine = 20;
            }
            else if (player.slowFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.slowFireMagazine = 30;
            }
            else if (player.slowFireMagazine < 30 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(SlowAmmoRecover());
            }
            else if (player.slowFireMagazine < 20 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(SlowAmmoRecover());
            }
        }
        else if (!minorIsEmpty && minorName == "ThunderFire")
        {
            // Minor ThunderFire: 20/30 ceilings.
            minorSlider.value = player.thunderFireMagazine;

            if (player.thunderFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.thunderFireMagazine = 20;
            }
            else if (player.thunderFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.thunderFireMagazine = 30;
            }
            else if (player.thunderFireMagazine < 30 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(ThunderAmmoRecover());
            }
            else if (player.thunderFireMagazine < 20 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(ThunderAmmoRecover());
            }
        }
        else if (!minorIsEmpty && minorName == "MachineFire")
        {
            // Minor MachineFire: 20/30 ceilings.
            minorSlider.value = player.machineFireMagazine;

            if (player.machineFireMagazine >= 20 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                player.machineFireMagazine = 20;
            }
            else if (player.machineFireMagazine >= 30 && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                player.machineFireMagazine = 30;
            }
            else if (player.machineFireMagazine < 30 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7)))
            {
                StartCoroutine(MachineAmmoRecover());
            }
            else if (player.machineFireMagazine < 20 && minorAmmoIsRecovered == false && ((player.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") != 7) ||
                (player.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") != 7) ||
                (player.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") != 7)))
            {
                StartCoroutine(MachineAmmoRecover());
            }
        }
        else
        {
            // The minor fallback does not hide the marker directly. Setting the value to 0 lets
            // the check near the top of the next Update hide it, and an empty minorName hides it
            // below on this same frame.
            minorSlider.maxValue = 0;
            minorSlider.value = 0;
        }

        // Runs after both chains, so an emptied slot name switches off its button and hides its
        // marker on every frame. A null name does not equal string.Empty, so only an empty string
        // triggers this.
        if (majorName == string.Empty)
        {
            majorButton.enabled = false;
            majorSelectionSprite.SetActive(false);
        }

        // The same handling for the minor slot's button and marker.
        if (minorName == string.Empty)
        {
            minorButton.enabled = false;
            minorSelectionSprite.SetActive(false);
        }

        // An empty skill name switches off the skill button; TriggerSkill empties the name, so the
        // button goes off on the frame after the skill is used.
        if(skillName == string.Empty)
        {
            skillButton.enabled = false;
        }
    }

    /// <summary>
    /// Button handler for the aiming firearm. It stores the choice in PlayerPrefs and highlights
    /// the slot that holds "AimingFire", checking the major slot first.
    /// </summary>
    public void AimingFire()
    {
        // Writes 1 to "Firearm" and this firearm's value, 1, to the head key of each of the three
        // characters, so the stored choice is the same whichever character is active.
        PlayerPrefs.SetInt("Firearm", 1);
        PlayerPrefs.SetInt("Head", 1);
        PlayerPrefs.SetInt("CH2Head", 1);
        PlayerPrefs.SetInt("CH3Head", 1);

        // If neither slot holds this name, the preferences are still written but both markers stay
        // as they were.
        if (majorName == "AimingFire")
        {
            majorSelectionSprite.SetActive(true);
            minorSelectionSprite.SetActive(false);
        }
        else if (minorName == "AimingFire")
        {
            majorSelectionSprite.SetActive(false);
            minorSelectionSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Button handler for the three-way shot; its firearm value is 2, and it highlights the slot
    /// named "TriFire".
    /// </summary>
    public void TriShootFire()
    {
        // Stores 1 for "Firearm" and 2 for the head key of each character.
        PlayerPrefs.SetInt("Firearm", 1);
        PlayerPrefs.SetInt("Head", 2);
        PlayerPrefs.SetInt("CH2Head", 2);
        PlayerPrefs.SetInt("CH3Head", 2);

        // The major slot is checked first, so the major marker wins when both slots hold
        // "TriFire".
        if (majorName == "TriFire")
        {
            majorSelectionSprite.SetActive(true);
            minorSelectionSprite.SetActive(false);
        }
        else if (minorName == "TriFire")
        {
            majorSelectionSprite.SetActive(false);
            minorSelectionSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Button handler for the laser firearm, stored as value 3 in each head key.
    /// </summary>
    public void LaserFire()
    {
        PlayerPrefs.SetInt("Firearm", 1);
        PlayerPrefs.SetInt("Head", 3);
        PlayerPrefs.SetInt("CH2Head", 3);
        PlayerPrefs.SetInt("CH3Head", 3);

        // Highlights the slot named "LaserFire", checking the major slot first.
        if (majorName == "LaserFire")
        {
            majorSelectionSprite.SetActive(true);
            minorSelectionSprite.SetActive(false);
        }
        else if (minorName == "LaserFire")
        {
            majorSelectionSprite.SetActive(false);
            minorSelectionSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Button handler for FrontEndFire, stored as value 4 in each head key.
    /// </summary>
    public void FrontEndFire()
    {
        PlayerPrefs.SetInt("Firearm", 1);
        PlayerPrefs.SetInt("Head", 4);
        PlayerPrefs.SetInt("CH2Head", 4);
        PlayerPrefs.SetInt("CH3Head", 4);

        // Highlights the slot named "FrontEndFire", checking the major slot first.
        if (majorName == "FrontEndFire")
        {
            majorSelectionSprite.SetActive(true);
            minorSelectionSprite.SetActive(false);
        }
        else if (minorName == "FrontEndFire")
        {
            majorSelectionSprite.SetActive(false);
            minorSelectionSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Button handler for ExplodeFire, stored as value 5 in each head key.
    /// </summary>
    public void ExplodeFire()
    {
        PlayerPrefs.SetInt("Firearm", 1);
        PlayerPrefs.SetInt("Head", 5);
        PlayerPrefs.SetInt("CH2Head", 5);
        PlayerPrefs.SetInt("CH3Head", 5);

        // Highlights the slot named "ExplodeFire", checking the major slot first.
        if (majorName == "ExplodeFire")
        {
            majorSelectionSprite.SetActive(true);
            minorSelectionSprite.SetActive(false);
        }
        else if (minorName == "ExplodeFire")
        {
            majorSelectionSprite.SetActive(false);
            minorSelectionSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Button handler for SlowFire. It stores 7, since the head values written by these handlers
    /// are 1, 2, 3, 4, 5, 7, 8 and 10 rather than a continuous run.
    /// </summary>
    public void SlowFire()
    {
        PlayerPrefs.SetInt("Firearm", 1);
        PlayerPrefs.SetInt("Head", 7);
        PlayerPrefs.SetInt("CH2Head", 7);
        PlayerPrefs.SetInt("CH3Head", 7);

        // Highlights the slot named "SlowFire", checking the major slot first.
        if (majorName == "SlowFire")
        {
            majorSelectionSprite.SetActive(true);
            minorSelectionSprite.SetActive(false);
        }
        else if (minorName == "SlowFire")
        {
            majorSelectionSprite.SetActive(false);
            minorSelectionSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Button handler for ThunderFire, stored as value 8 in each head key.
    /// </summary>
    public void ThunderFire()
    {
        PlayerPrefs.SetInt("Firearm", 1);
        PlayerPrefs.SetInt("Head", 8);
        PlayerPrefs.SetInt("CH2Head", 8);
        PlayerPrefs.SetInt("CH3Head", 8);

        // Highlights the slot named "ThunderFire", checking the major slot first.
        if (majorName == "ThunderFire")
        {
            majorSelectionSprite.SetActive(true);
            minorSelectionSprite.SetActive(false);
        }
        else if (minorName == "ThunderFire")
        {
            majorSelectionSprite.SetActive(false);
            minorSelectionSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Button handler for MachineFire, stored as value 10 in each head key.
    /// </summary>
    public void MachineFire()
    {
        PlayerPrefs.SetInt("Firearm", 1);
        PlayerPrefs.SetInt("Head", 10);
        PlayerPrefs.SetInt("CH2Head", 10);
        PlayerPrefs.SetInt("CH3Head", 10);

        // Highlights the slot named "MachineFire", checking the major slot first.
        if (majorName == "MachineFire")
        {
            majorSelectionSprite.SetActive(true);
            minorSelectionSprite.SetActive(false);
        }
        else if (minorName == "MachineFire")
        {
            majorSelectionSprite.SetActive(false);
            minorSelectionSprite.SetActive(true);
        }
    }

    /// <summary>
    /// Uses the skill in the skill slot unless the player's frozenIsActive flag is set. On use, it
    /// empties skillName and restores sprite 0, and the next Update then switches the skill button
    /// off.
    /// </summary>
    public void TriggerSkill()
    {
        if (!player.frozenIsActive)
        {
            player.TriggerSkill();
            skillName = string.Empty;
            skillButton.GetComponent<Image>().sprite = skillButtonSprite[0];
        }
    }

    /// <summary>
    /// Refill routine for the aiming magazine, started by either chain of Update. It picks the slot
    /// by name, checking majorName first, sets that slot's flag, waits five seconds of scaled time,
    /// adds 5, and clears the flag. When neither slot holds the name, it ends at once and adds
    /// nothing.
    /// </summary>
    private IEnumerator AimingAmmoRecover()
    {
        if(majorName == "AimingFire")
        {
            // Set before the first yield. Because StartCoroutine runs this part synchronously,
            // Update already sees the flag on the next frame.
            majorAmmoIsRecovered = true;
            // WaitForSeconds uses scaled time, so with Time.timeScale at 0 the refill does not
            // finish.
            yield return new WaitForSeconds(5);
            // Adds 5 without checking the ceiling; Update clamps any overshoot on the next frame.
            // Example: 18 becomes 23, then 20 for a body other than 7.
            player.aimingMagazine += 5;
            // Clearing the flag lets Update start the next refill on its next frame if the
            // magazine is still below the ceiling.
            majorAmmoIsRecovered = false;
        }
        else if(minorName == "AimingFire")
        {
            // Minor path, used only when the major slot does not hold "AimingFire".
            minorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            player.aimingMagazine += 5;
            minorAmmoIsRecovered = false;
        }
    }

    /// <summary>
    /// Same refill steps for the three-way magazine: 5 added after five seconds, with the slot
    /// picked by name, major first.
    /// </summary>
    private IEnumerator TriAmmoRecover()
    {
        if (majorName == "TriFire")
        {
            majorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            // Example with body 7: 42 plus 5 is 47, which Update then clamps to 45.
            player.trishootMagazine += 5;
            majorAmmoIsRecovered = false;
        }
        else if (minorName == "TriFire")
        {
            minorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            player.trishootMagazine += 5;
            minorAmmoIsRecovered = false;
        }
    }

    /// <summary>
    /// Same refill steps for the laser magazine.
    /// </summary>
    private IEnumerator LaserAmmoRecover()
    {
        if (majorName == "LaserFire")
        {
            majorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            // May go above the ceiling until Update clamps it on the next frame.
            player.laserFireMagazine += 5;
            majorAmmoIsRecovered = false;
        }
        else if (minorName == "LaserFire")
        {
            minorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            player.laserFireMagazine += 5;
            minorAmmoIsRecovered = false;
        }
    }

    /// <summary>
    /// Same refill steps for the FrontEndFire magazine.
    /// </summary>
    private IEnumerator FrontEndAmmoRecover()
    {
        if (majorName == "FrontEndFire")
        {
            majorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            // Adds 5 after the wait; Update clamps it to 20 or 30.
            player.frontEndFireMagazine += 5;
            majorAmmoIsRecovered = false;
        }
        else if (minorName == "FrontEndFire")
        {
            minorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            player.frontEndFireMagazine += 5;
            minorAmmoIsRecovered = false;
        }
    }

    /// <summary>
    /// Same refill steps for the ExplodeFire magazine.
    /// </summary>
    private IEnumerator ExplodeAmmoRecover()
    {
        if (majorName == "ExplodeFire")
        {
            majorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            // Adds 5 after the wait; Update clamps it to 20 or 30.
            player.explodeFireMagazine += 5;
            majorAmmoIsRecovered = false;
        }
        else if (minorName == "ExplodeFire")
        {
            minorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            player.explodeFireMagazine += 5;
            minorAmmoIsRecovered = false;
        }
    }

    /// <summary>
    /// Same refill steps for the SlowFire magazine.
    /// </summary>
    private IEnumerator SlowAmmoRecover()
    {
        if (majorName == "SlowFire")
        {
            majorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            // Adds 5 after the wait; Update clamps it to 20 or 30.
            player.slowFireMagazine += 5;
            majorAmmoIsRecovered = false;
        }
        else if (minorName == "SlowFire")
        {
            minorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            player.slowFireMagazine += 5;
            minorAmmoIsRecovered = false;
        }
    }

    /// <summary>
    /// Same refill steps for the ThunderFire magazine.
    /// </summary>
    private IEnumerator ThunderAmmoRecover()
    {
        if (majorName == "ThunderFire")
        {
            majorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            // Adds 5 after the wait; Update clamps it to 20 or 30.
            player.thunderFireMagazine += 5;
            majorAmmoIsRecovered = false;
        }
        else if (minorName == "ThunderFire")
        {
            minorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            player.thunderFireMagazine += 5;
            minorAmmoIsRecovered = false;
        }
    }

    /// <summary>
    /// Same refill steps for the MachineFire magazine, the last of the refill routines.
    /// </summary>
    private IEnumerator MachineAmmoRecover()
    {
        if (majorName == "MachineFire")
        {
            majorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            // Adds 5 after the wait; Update clamps it to 20 or 30.
            player.machineFireMagazine += 5;
            majorAmmoIsRecovered = false;
        }
        else if (minorName == "MachineFire")
        {
            // Minor path, used only when the major slot does not hold "MachineFire"; its flag
            // blocks further minor refills while it waits.
            minorAmmoIsRecovered = true;
            yield return new WaitForSeconds(5);
            player.machineFireMagazine += 5;
            minorAmmoIsRecovered = false;
        }
    }
}

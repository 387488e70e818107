/*
 * Handles 2D trigger contacts by matching the other object's name against pickup clone names, then
 * updating two shared objects. The FirearmSkillButtons panel holds the major and minor slot
 * buttons, their sliders and names, and one obtained flag per weapon; the PlayerController holds
 * one magazine count per weapon plus the skill fields. For each weapon pickup the branches are
 * tried in a fixed order: refill if its flag is set, else claim the major slot, else claim the
 * minor slot. The item is destroyed only when one of these branches runs. After the weapon chain,
 * a loop over PlayerController.skill checks the same contact against skill item names, so Start
 * must have cached the player before any contact.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Handles weapon pickups touched by the player. A new weapon fills the major slot first, then the
/// minor slot; a weapon already held has its magazine refilled; with both slots full a new weapon
/// is ignored. A skill item dropped by a boss fills the empty skill button. Requires a
/// PlayerController on the same object and firearmSkillPanel assigned in the inspector.
/// </summary>
public class FirearmItemController : MonoBehaviour {
    /// <summary>
    /// Cached once in Start and used for every magazine and skill write below. The body checks
    /// fetch the same PlayerController again with GetComponent instead of using this field, so both
    /// paths reach the same component.
    /// </summary>
    PlayerController player;
    /// <summary>
    /// Reassigned every frame by Update with whatever GameObject.Find returns for the clone name.
    /// It is null whenever no active object of that exact name exists in the scene.
    /// </summary>
    GameObject maxProteinSkill;
    public GameObject baseButtonPanel;
    public GameObject laserBaseFire;
    public GameObject thunderBaseFIre;
    public GameObject slowBaseFire;
    public GameObject machineBaseFire;
    /// <summary>
    /// Shared state for the whole pickup logic. Its majorIsEmpty, minorIsEmpty and per-weapon
    /// IsObtained flags decide which branch a pickup takes. Its buttons, sprites arrays and sliders
    /// are what this class writes into. If it is not assigned, the first flag read in
    /// OnTriggerEnter2D throws before anything else happens.
    /// </summary>
    public FirearmSkillButtons firearmSkillPanel;

    // Use this for initialization
    public void Start () {
        // GetComponent looks only on this same GameObject, so the PlayerController must sit beside
        // this script, not on a parent or child. Any contact processed before this runs would find
        // player still null.
        player = this.gameObject.GetComponent<PlayerController>();
    }
    // Update is called once per frame
    void Update () {
        // Find searches by exact name among active objects only. Because this runs every frame, a
        // clone that appears or is destroyed is reflected one frame later at most.
        maxProteinSkill = GameObject.Find("MaxProteinSkill(Clone)");
    }

    // on Collision
    void OnTriggerEnter2D(Collider2D other)
    {
        // Unity appends "(Clone)" to the name of an instantiated copy. Only spawned pickups with
        // an unchanged name match here; a pickup placed directly in the scene, or one renamed
        // after spawning, falls through every branch. Unity raises OnTriggerEnter2D only when one
        // collider is a trigger and at least one of the two objects has a Rigidbody2D.
        if (other.gameObject.name == "AimingFire(Clone)")
        {
            // Refill path. The flag is set the first time this weapon takes a slot, so a second
            // copy lands here. The slot, the button and the slider maximum are left as they are;
            // only the magazine count is reset.
            if (firearmSkillPanel.aimingFireIsObtained)
            {
                // This same test decides every magazine size in the file. It is true when any one
                // of players[0], players[1] or players[2] is active and that character's saved
                // value under "Body", "CH2Body" or "CH3Body" is 7. PlayerPrefs.GetInt returns 0
                // for a missing key, so an unsaved character gets the normal size. For example,
                // with players[1] active and CH2Body = 7, the count is 30; with CH2Body = 3, it is
                // 20.
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    // The magazine is assigned, not added to. A partly used magazine of 5 becomes
                    // 30 here, and one already at 30 stays at 30.
                    player.aimingMagazine = 30;
                }
                else
                {
                    player.aimingMagazine = 20;
                }
                // The item is removed only after the count is written. A copy picked up on the
                // refill path never changes slot state.
                Destroy(other.gameObject);

            }
            else if (firearmSkillPanel.majorIsEmpty)
            {
                if (!firearmSkillPanel.aimingFireIsObtained)
                {
                    // Claiming the major slot. The button is enabled, given this weapon's icon,
                    // wired to the panel's fire method, and marked as filled. Any later weapon
                    // then skips this branch and tries the minor slot instead.
                    firearmSkillPanel.majorButton.enabled = true;
                    // Index 1 of majorButtonSprite is this weapon's icon. Each weapon uses a fixed
                    // index, and the same index is used in minorButtonSprite, so both arrays must
                    // keep the same order.
                    firearmSkillPanel.majorButton.GetComponent<Image>().sprite = firearmSkillPanel.majorButtonSprite[1];
                    // AddListener appends to the button's onClick. It does not clear listeners
                    // already attached to this button.
                    firearmSkillPanel.majorButton.onClick.AddListener(firearmSkillPanel.AimingFire);
                    // when you pick this skill item
                    firearmSkillPanel.majorIsEmpty = false;
                    // The stored slot name is a plain string written here. It is separate from the
                    // item's object name, which carries the "(Clone)" suffix.
                    firearmSkillPanel.majorName = "AimingFire";
                    // Setting the flag sends every later copy of this weapon to the refill branch.
                    // That branch is checked first, so this weapon can never fill both slots.
                    firearmSkillPanel.aimingFireIsObtained = true;
                    if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                    {
                        player.aimingMagazine = 30;
                        // The slider maximum is set to the same number as the magazine, so a full
                        // magazine reads as a full bar: 30 with body value 7, otherwise 20.
                        firearmSkillPanel.majorSlider.maxValue = 30;
                    }
                    else
                    {
                        firearmSkillPanel.majorSlider.maxValue = 20;
                        player.aimingMagazine = 20;
                    }
                    // If none of the three branches matches, for example when both slots already
                    // hold other weapons, the item is not destroyed. It stays in the scene, and
                    // this handler fires for it again only when a new overlap begins.
                    Destroy(other.gameObject);
                }
            }
            else if (!(firearmSkillPanel.majorIsEmpty) && firearmSkillPanel.minorIsEmpty && !(firearmSkillPanel.aimingFireIsObtained))
            //if minor is empty
            {
                // Reached when the major slot already holds a different weapon and the minor slot
                // is free. The steps mirror the major path but use minorButton, minorButtonSprite,
                // minorSlider and minorName.
                firearmSkillPanel.minorButton.enabled = true;
                firearmSkillPanel.minorButton.GetComponent<Image>().sprite = firearmSkillPanel.minorButtonSprite[1];
                firearmSkillPanel.minorButton.onClick.AddListener(firearmSkillPanel.AimingFire);
                firearmSkillPanel.minorIsEmpty = false;
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.aimingMagazine = 30;
                    firearmSkillPanel.minorSlider.maxValue = 30;
                }
                else
                {
                    player.aimingMagazine = 20;
                    firearmSkillPanel.minorSlider.maxValue = 20;
                }
                // Set here as well as in the major path, so a copy arriving later refills this
                // weapon whichever slot it sits in.
                firearmSkillPanel.aimingFireIsObtained = true;
                firearmSkillPanel.minorName = "AimingFire";
                Destroy(other.gameObject);
            }
        }

        else if (other.gameObject.name == "TriShootFire(Clone)")
        {
            // This weapon uses larger numbers than the others. The magazine is 45 when the body
            // test passes and 30 otherwise. That keeps the same 1.5 ratio as the 30 and 20 used by
            // the rest.
            if (firearmSkillPanel.triFireIsObtained)
            {
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    // Refill to the larger size; the major or minor slider's maximum was already
                    // set to 45 when the slot was claimed.
                    player.trishootMagazine = 45;
                }
                else
                {
                    player.trishootMagazine = 30;
                }
                Destroy(other.gameObject);

            }
            else if (firearmSkillPanel.majorIsEmpty)
            {
                if (!firearmSkillPanel.triFireIsObtained)
                {
                    firearmSkillPanel.majorButton.enabled = true;
                    // This weapon's icon is at index 2 of both sprite arrays.
                    firearmSkillPanel.majorButton.GetComponent<Image>().sprite = firearmSkillPanel.majorButtonSprite[2];
                    firearmSkillPanel.majorButton.onClick.AddListener(firearmSkillPanel.TriShootFire);
                    firearmSkillPanel.majorIsEmpty = false;
                    if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                    {
                        player.trishootMagazine = 45;
                        // With body value 7 the slider maximum is 45, so a full magazine of 45
                        // shows a full bar.
                        firearmSkillPanel.majorSlider.maxValue = 45;
                    }
                    else
                    {
                        player.trishootMagazine = 30;
                        firearmSkillPanel.majorSlider.maxValue = 30;
                    }
                    firearmSkillPanel.triFireIsObtained = true;
                    // The stored name is "TriFire", which differs from the item name
                    // "TriShootFire" and from the fire method TriShootFire.
                    firearmSkillPanel.majorName = "TriFire";
                    Destroy(other.gameObject);
                }
            }
            else if (!(firearmSkillPanel.majorIsEmpty) && firearmSkillPanel.minorIsEmpty && !(firearmSkillPanel.triFireIsObtained))
            //if minor is empty
            {
                // Minor-slot claim for this weapon, using icon index 2 and maximums of 45 or 30.
                firearmSkillPanel.minorButton.enabled = true;
                firearmSkillPanel.minorButton.GetComponent<Image>().sprite = firearmSkillPanel.minorButtonSprite[2];
                firearmSkillPanel.minorButton.onClick.AddListener(firearmSkillPanel.TriShootFire);
                firearmSkillPanel.minorIsEmpty = false;
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.trishootMagazine = 45;
                    firearmSkillPanel.minorSlider.maxValue = 45;
                }
                else
                {
                    player.trishootMagazine = 30;
                    firearmSkillPanel.minorSlider.maxValue = 30;
                }
                firearmSkillPanel.triFireIsObtained = true;
                // The minor slot gets the same "TriFire" string the major path uses.
                firearmSkillPanel.minorName = "TriFire";
                Destroy(other.gameObject);
            }
        }

        else if (other.gameObject.name == "LaserFire(Clone)")
        {
            // Laser pickups follow the same refill, major, minor order, with sizes 30 or 20.
            if (firearmSkillPanel.laserFireIsObtained)
            {
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.laserFireMagazine = 30;
                }
                else
                {
                    player.laserFireMagazine = 20;
                }
                Destroy(other.gameObject);

            }
            else if (firearmSkillPanel.majorIsEmpty)
            {
                if (!firearmSkillPanel.laserFireIsObtained)
                {
                    firearmSkillPanel.majorButton.enabled = true;
                    // The laser icon is index 5. Sprite indices do not follow the order of the
                    // branches in this method.
                    firearmSkillPanel.majorButton.GetComponent<Image>().sprite = firearmSkillPanel.majorButtonSprite[5];
                    firearmSkillPanel.majorButton.onClick.AddListener(firearmSkillPanel.LaserFire);
                    firearmSkillPanel.majorIsEmpty = false;
                    if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                    {
                        player.laserFireMagazine = 30;
                        firearmSkillPanel.majorSlider.maxValue = 30;
                    }
                    else
                    {
                        player.laserFireMagazine = 20;
                        firearmSkillPanel.majorSlider.maxValue = 20;
                    }
                    firearmSkillPanel.laserFireIsObtained = true;
                    // The stored name "LaserFire" matches the item name without its suffix.
                    firearmSkillPanel.majorName = "LaserFire";
                    Destroy(other.gameObject);
                }
            }
            else if (!(firearmSkillPanel.majorIsEmpty) && firearmSkillPanel.minorIsEmpty && !(firearmSkillPanel.laserFireIsObtained))
            //if minor is empty
            {
                firearmSkillPanel.minorButton.enabled = true;
                // Minor-slot icon for the laser, also index 5.
                firearmSkillPanel.minorButton.GetComponent<Image>().sprite = firearmSkillPanel.minorButtonSprite[5];
                firearmSkillPanel.minorButton.onClick.AddListener(firearmSkillPanel.LaserFire);
                firearmSkillPanel.minorIsEmpty = false;
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.laserFireMagazine = 30;
                    firearmSkillPanel.minorSlider.maxValue = 30;
                }
                else
                {
                    player.laserFireMagazine = 20;
                    firearmSkillPanel.minorSlider.maxValue = 20;
                }
                firearmSkillPanel.laserFireIsObtained = true;
                firearmSkillPanel.minorName = "LaserFire";
                Destroy(other.gameObject);
            }
        }

        else if (other.gameObject.name == "FrontEndFire(Clone)")
        {
            // Front-end pickups follow the same three-way order, with sizes 30 or 20.
            if (firearmSkillPanel.frontEndFireIsObtained)
            {
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.frontEndFireMagazine = 30;
                }
                else
                {
                    player.frontEndFireMagazine = 20;
                }
                Destroy(other.gameObject);

            }
            else if (firearmSkillPanel.majorIsEmpty)
            {
                if (!firearmSkillPanel.frontEndFireIsObtained)
                {
                    firearmSkillPanel.majorButton.enabled = true;
                    // The front-end icon is index 3 of the sprite arrays.
                    firearmSkillPanel.majorButton.GetComponent<Image>().sprite = firearmSkillPanel.majorButtonSprite[3];
                    firearmSkillPanel.majorButton.onClick.AddListener(firearmSkillPanel.FrontEndFire);
                    firearmSkillPanel.majorIsEmpty = false;
                    if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                    {
                        player.frontEndFireMagazine = 30;
                        firearmSkillPanel.majorSlider.maxValue = 30;
                    }
                    else
                    {
                        player.frontEndFireMagazine = 20;
                        firearmSkillPanel.majorSlider.maxValue = 20;
                    }
                    firearmSkillPanel.frontEndFireIsObtained = true;
                    firearmSkillPanel.majorName = "FrontEndFire";
                    Destroy(other.gameObject);
                }
            }
            else if (!(firearmSkillPanel.majorIsEmpty) && firearmSkillPanel.minorIsEmpty && !(firearmSkillPanel.frontEndFireIsObtained))
            //if minor is empty
            {
                firearmSkillPanel.minorButton.enabled = true;
                // Minor-slot icon, also index 3.
                firearmSkillPanel.minorButton.GetComponent<Image>().sprite = firearmSkillPanel.minorButtonSprite[3];
                firearmSkillPanel.minorButton.onClick.AddListener(firearmSkillPanel.FrontEndFire);
                firearmSkillPanel.minorIsEmpty = false;
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.frontEndFireMagazine = 30;
                    firearmSkillPanel.minorSlider.maxValue = 30;
                }
                else
                {
                    player.frontEndFireMagazine = 20;
                    firearmSkillPanel.minorSlider.maxValue = 20;
                }
                firearmSkillPanel.frontEndFireIsObtained = true;
                firearmSkillPanel.minorName = "FrontEndFire";
                Destroy(other.gameObject);
            }
        }

        else if (other.gameObject.name == "ExplodeFire(Clone)")
        {
            // Explode pickups follow the same order, with sizes 30 or 20.
            if (firearmSkillPanel.explodeFireIsObtained)
            {
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.explodeFireMagazine = 30;
                }
                else
                {
                    player.explodeFireMagazine = 20;
                }
                Destroy(other.gameObject);

            }
            else if (firearmSkillPanel.majorIsEmpty)
            {
                if (!firearmSkillPanel.explodeFireIsObtained)
                {
                    firearmSkillPanel.majorButton.enabled = true;
                    // The explode icon is index 4.
                    firearmSkillPanel.majorButton.GetComponent<Image>().sprite = firearmSkillPanel.majorButtonSprite[4];
                    firearmSkillPanel.majorButton.onClick.AddListener(firearmSkillPanel.ExplodeFire);
                    firearmSkillPanel.majorIsEmpty = false;
                    if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                    {
                        player.explodeFireMagazine = 30;
                        firearmSkillPanel.majorSlider.maxValue = 30;
                    }
                    else
                    {
                        player.explodeFireMagazine = 20;
                        firearmSkillPanel.majorSlider.maxValue = 20;
                    }
                    firearmSkillPanel.explodeFireIsObtained = true;
                    firearmSkillPanel.majorName = "ExplodeFire";
                    Destroy(other.gameObject);
                }
            }
            else if (!(firearmSkillPanel.majorIsEmpty) && firearmSkillPanel.minorIsEmpty && !(firearmSkillPanel.explodeFireIsObtained))
            //if minor is empty
            {
                firearmSkillPanel.minorButton.enabled = true;
                // Minor-slot icon, also index 4.
                firearmSkillPanel.minorButton.GetComponent<Image>().sprite = firearmSkillPanel.minorButtonSprite[4];
                firearmSkillPanel.minorButton.onClick.AddListener(firearmSkillPanel.ExplodeFire);
                firearmSkillPanel.minorIsEmpty = false;
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.explodeFireMagazine = 30;
                    firearmSkillPanel.minorSlider.maxValue = 30;
                }
                else
                {
                    player.explodeFireMagazine = 20;
                    firearmSkillPanel.minorSlider.maxValue = 20;
                }
                firearmSkillPanel.explodeFireIsObtained = true;
                firearmSkillPanel.minorName = "ExplodeFire";
                Destroy(other.gameObject);
            }
        }

        // water Bomb
        else if (other.gameObject.name == "WaterBomb(Clone)")
        {

        }

        // slow bomb
        else if (other.gameObject.name == "SlowFire(Clone)")
        {
            // Slow pickups follow the same order, with sizes 30 or 20.
            if (firearmSkillPanel.slowFireIsObtained)
            {
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.slowFireMagazine = 30;
                }
                else
                {
                    player.slowFireMagazine = 20;
                }
                Destroy(other.gameObject);

            }
            else if (firearmSkillPanel.majorIsEmpty)
            {
                if (!firearmSkillPanel.slowFireIsObtained)
                {
                    firearmSkillPanel.majorButton.enabled = true;
                    // The slow icon is index 6.
                    firearmSkillPanel.majorButton.GetComponent<Image>().sprite = firearmSkillPanel.majorButtonSprite[6];
                    firearmSkillPanel.majorButton.onClick.AddListener(firearmSkillPanel.SlowFire);
                    firearmSkillPanel.majorIsEmpty = false;
                    if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                    {
                        player.slowFireMagazine = 30;
                        firearmSkillPanel.majorSlider.maxValue = 30;
                    }
                    else
                    {
                        player.slowFireMagazine = 20;
                        firearmSkillPanel.majorSlider.maxValue = 20;
                    }
                    firearmSkillPanel.slowFireIsObtained = true;
                    firearmSkillPanel.majorName = "SlowFire";
                    Destroy(other.gameObject);
                }
            }
            else if (!(firearmSkillPanel.majorIsEmpty) && firearmSkillPanel.minorIsEmpty && !(firearmSkillPanel.slowFireIsObtained))
            //if minor is empty
            {
                firearmSkillPanel.minorButton.enabled = true;
                // Minor-slot icon, also index 6.
                firearmSkillPanel.minorButton.GetComponent<Image>().sprite = firearmSkillPanel.minorButtonSprite[6];
                firearmSkillPanel.minorButton.onClick.AddListener(firearmSkillPanel.SlowFire);
                firearmSkillPanel.minorIsEmpty = false;
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.slowFireMagazine = 30;
                    firearmSkillPanel.minorSlider.maxValue = 30;
                }
                else
                {
                    player.slowFireMagazine = 20;
                    firearmSkillPanel.minorSlider.maxValue = 20;
                }
                firearmSkillPanel.slowFireIsObtained = true;
                firearmSkillPanel.minorName = "SlowFire";
                Destroy(other.gameObject);
            }
        }

        // thunder
        else if (other.gameObject.name == "Thunder(Clone)")
        {
            // Thunder pickups follow the same order, with sizes 30 or 20; the item name here is
            // "Thunder" without "Fire".
            if (firearmSkillPanel.thunderFireIsObtained)
            {
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.thunderFireMagazine = 30;
                }
                else
                {
                    player.thunderFireMagazine = 20;
                }
                Destroy(other.gameObject);
                Destroy(other.gameObject);

            }
            else if (firearmSkillPanel.majorIsEmpty)
            {
                if (!firearmSkillPanel.thunderFireIsObtained)
                {
                    firearmSkillPanel.majorButton.enabled = true;
                    // The thunder icon is index 7.
                    firearmSkillPanel.majorButton.GetComponent<Image>().sprite = firearmSkillPanel.majorButtonSprite[7];
                    firearmSkillPanel.majorButton.onClick.AddListener(firearmSkillPanel.ThunderFire);
                    firearmSkillPanel.majorIsEmpty = false;
                    if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                    {
                        player.thunderFireMagazine = 30;
                        firearmSkillPanel.majorSlider.maxValue = 30;
                    }
                    else
                    {
                        player.thunderFireMagazine = 20;
                        firearmSkillPanel.majorSlider.maxValue = 20;
                    }
                    firearmSkillPanel.thunderFireIsObtained = true;
                    // The stored name is "ThunderFire" even though the item is named
                    // "Thunder(Clone)".
                    firearmSkillPanel.majorName = "ThunderFire";
                    Destroy(other.gameObject);
                }
            }
            else if (!(firearmSkillPanel.majorIsEmpty) && firearmSkillPanel.minorIsEmpty && !(firearmSkillPanel.thunderFireIsObtained))
            //if minor is empty
            {
                firearmSkillPanel.minorButton.enabled = true;
                // Minor-slot icon, also index 7.
                firearmSkillPanel.minorButton.GetComponent<Image>().sprite = firearmSkillPanel.minorButtonSprite[7];
                firearmSkillPanel.minorButton.onClick.AddListener(firearmSkillPanel.ThunderFire);
                firearmSkillPanel.minorIsEmpty = false;
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.thunderFireMagazine = 30;
                    firearmSkillPanel.minorSlider.maxValue = 30;
                }
                else
                {
                    player.thunderFireMagazine = 20;
                    firearmSkillPanel.minorSlider.maxValue = 20;
                }
                firearmSkillPanel.thunderFireIsObtained = true;
                firearmSkillPanel.minorName = "ThunderFire";
                Destroy(other.gameObject);
            }
        }

        // boomerang
        else if (other.gameObject.name == "Boomerang(Clone)")
        {

        }

        // machine fire
        else if (other.gameObject.name == "MachineFire(Clone)")
        {
            // Machine-fire pickups follow the same order, with sizes 30 or 20.
            if (firearmSkillPanel.machineFireIsObtained)
            {
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.machineFireMagazine = 30;
                }
                else
                {
                    player.machineFireMagazine = 20;
                }
                Destroy(other.gameObject);

            }
            else if (firearmSkillPanel.majorIsEmpty)
            {
                if (!firearmSkillPanel.machineFireIsObtained)
                {
                    firearmSkillPanel.majorButton.enabled = true;
                    // The machine-fire icon is index 8, the highest index used. Both button sprite
                    // arrays need at least nine entries.
                    firearmSkillPanel.majorButton.GetComponent<Image>().sprite = firearmSkillPanel.majorButtonSprite[8];
                    firearmSkillPanel.majorButton.onClick.AddListener(firearmSkillPanel.MachineFire);
                    firearmSkillPanel.majorIsEmpty = false;

                    if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                    {
                        player.machineFireMagazine = 30;
                        firearmSkillPanel.majorSlider.maxValue = 30;
                    }
                    else
                    {
                        player.machineFireMagazine = 20;
                        firearmSkillPanel.majorSlider.maxValue = 20;
                    }
                    firearmSkillPanel.machineFireIsObtained = true;
                    // The stored name "MachineFire" matches the item name without its suffix.
                    firearmSkillPanel.majorName = "MachineFire";
                    Destroy(other.gameObject);
                }
            }
            else if (!(firearmSkillPanel.majorIsEmpty) && firearmSkillPanel.minorIsEmpty && !(firearmSkillPanel.machineFireIsObtained))
            //if minor is empty
            {
                firearmSkillPanel.minorButton.enabled = true;
                // Minor-slot icon, also index 8.
                firearmSkillPanel.minorButton.GetComponent<Image>().sprite = firearmSkillPanel.minorButtonSprite[8];
                firearmSkillPanel.minorButton.onClick.AddListener(firearmSkillPanel.MachineFire);
                firearmSkillPanel.minorIsEmpty = false;
                if ((this.GetComponent<PlayerController>().players[0].activeSelf && PlayerPrefs.GetInt("Body") == 7) || (this.GetComponent<PlayerController>().players[1].activeSelf && PlayerPrefs.GetInt("CH2Body") == 7) || (this.GetComponent<PlayerController>().players[2].activeSelf && PlayerPrefs.GetInt("CH3Body") == 7))
                {
                    player.machineFireMagazine = 30;
                    firearmSkillPanel.minorSlider.maxValue = 30;
                }
                else
                {
                    player.machineFireMagazine = 20;
                    firearmSkillPanel.minorSlider.maxValue = 20;
                }
                firearmSkillPanel.machineFireIsObtained = true;
                firearmSkillPanel.minorName = "MachineFire";
                Destroy(other.gameObject);
            }
        }

        // A skill item dropped by a boss is named after the skill it holds: "LaserSkillItem(Clone)"
        // holds the entry of PlayerController.skill named "LaserSkill", shown with icon i + 1.
        // While a skill is held the item is left where it lies.
        for (int i = 0; i < player.skill.Length; i++)
        {
            // This loop runs for every contact, after the weapon chain. Destroy takes effect only
            // after the current frame's updates, so the name is still readable even if a weapon
            // branch above destroyed the object. A weapon item's name has no "Item(Clone)" ending,
            // so it cannot match here. Once skillIsObtained turns true, the remaining iterations
            // are skipped, so at most one entry is taken per contact. With an empty skill array
            // the loop does nothing.
            if (!player.skillIsObtained && other.gameObject.name == player.skill[i].name + "Item(Clone)")
            {
                // The index into player.skill is kept so other code can find the held skill. For
                // example, with skill = [A, LaserSkill] and the item "LaserSkillItem(Clone)", this
                // stores 1.
                player.skillNumber = i;
                player.skillIsObtained = true;
                firearmSkillPanel.skillName = player.skill[i].name;
                firearmSkillPanel.skillButton.enabled = true;
                // The icon index is shifted by one. In the example above, i = 1 selects
                // skillButtonSprite[2], so the array needs one more entry than player.skill.
                firearmSkillPanel.skillButton.GetComponent<Image>().sprite = firearmSkillPanel.skillButtonSprite[i + 1];
                // Only a matched skill item is removed. While another skill is held, the item is
                // left where it lies.
                Destroy(other.gameObject);
            }
        }
    }
}

/*
 * Keeps a character equipment screen in step with saved PlayerPrefs values for three characters,
 * each with a body, wing, armor and escort slot. Start writes first-run defaults once, then
 * disables most item buttons and shows the body purchase buttons. Every frame, Update walks each
 * item category and marks the item each character has equipped in red, blue or green. It also
 * enables buttons, hides lock icons and shows unlock particles for any item whose achievement key
 * reads 1. All state is shared through PlayerPrefs keys, so values that other code writes show up
 * on the next frame.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// The inspector arrays run in parallel by item index, so their sizes must agree with the
/// hard-coded indices in Update; a short array throws IndexOutOfRangeException during Update.
/// </summary>
public class MultipleCharacterItems : MonoBehaviour 
{
    /// <summary>
    /// Its length sets which body values the marker loop scans, 1 through Length - 1. Entry 0 is
    /// never scanned, which matches the first-run default body of 0.
    /// </summary>
    public GameObject[] bodyButtons;
    /// <summary>
    /// Start disables entries 2 and up, and Update re-enables entries 2 through 12 by index, so the
    /// array needs at least 13 entries. Here the entry index equals the wing value.
    /// </summary>
    public GameObject[] wingButtons;
    /// <summary>
    /// Start disables entries 1 and up, and Update re-enables entries 1 through 10, so at least 11
    /// entries are needed. The entry index equals the armor value.
    /// </summary>
    public GameObject[] armorButtons;
    /// <summary>
    /// Start disables every entry, including 0, and Update re-enables entries 0 through 9, so at
    /// least 10 entries are needed.
    /// </summary>
    public GameObject[] escortButtons;

    /// <summary>
    /// Marker shown while the first character wears a body. It is offset by one: entry k marks body
    /// value k + 1, so bodyRed[0] is body 1. Update indexes entries 0 through 11, so at least 12
    /// are needed.
    /// </summary>
    public GameObject[] bodyRed;
    /// <summary>
    /// Same layout as bodyRed, used for the second character's "CH2Body" value.
    /// </summary>
    public GameObject[] bodyBlue;
    /// <summary>
    /// Same layout as bodyRed, used for the third character's "CH3Body" value.
    /// </summary>
    public GameObject[] bodyGreen;
    /// <summary>
    /// Entry k marks wing value k + 1, as in the body arrays. The wing loop starts at value 2, so
    /// entry 0 (wing 1, the default) is never set by this class.
    /// </summary>
    public GameObject[] wingRed;
    public GameObject[] wingBlue;
    public GameObject[] wingGreen;
    /// <summary>
    /// Entry k marks armor value k + 1, so the armor value 0 has no marker here.
    /// </summary>
    public GameObject[] armorRed;
    public GameObject[] armorBlue;
    public GameObject[] armorGreen;
    /// <summary>
    /// Not offset: entry k marks escort value k, because the escort loop starts at 0.
    /// </summary>
    public GameObject[] escortRed;
    public GameObject[] escortBlue;
    public GameObject[] escortGreen;

    /// <summary>
    /// Entry k belongs to body value k + 1. Start disables all of them, and Update enables one once
    /// its body is unlocked. Indices 0 through 11 are used, so at least 12 entries are needed.
    /// </summary>
    public Button[] equipmentBodyButton;
    /// <summary>
    /// Paired with equipmentBodyButton by index. Start walks both arrays with the same counter up
    /// to equipmentBodyButton.Length, so this array must be at least that long.
    /// </summary>
    public GameObject[] purchaseBodyButton;

    /// <summary>
    /// Set once in Start by looking up the object named "ItemPanel". If no active object has that
    /// name, Find returns null and the GetComponent call throws.
    /// </summary>
    ItemSelection itemSelect;

    /// <summary>
    /// Entry k belongs to body value k + 1. It is active only while that body's "JustUnlocked..."
    /// key reads 1.
    /// </summary>
    public GameObject[] bodyParticles;
    /// <summary>
    /// Entry k belongs to wing value k + 2. Wing 2 uses wingParticles[0], because wings 0 and 1
    /// have no unlock step.
    /// </summary>
    public GameObject[] wingParticles;
    /// <summary>
    /// Entry k belongs to armor value k + 1.
    /// </summary>
    public GameObject[] armorParticles;
    /// <summary>
    /// Entry k belongs to escort value k.
    /// </summary>
    public GameObject[] escortParticles;

    /// <summary>
    /// Lock icon for body value k + 1 at entry k. It is turned on while that body is locked and off
    /// once it is unlocked.
    /// </summary>
    public GameObject[] bodyLockedKey;
    /// <summary>
    /// Entry k is the lock icon for wing value k + 2, the same offset as wingParticles.
    /// </summary>
    public GameObject[] wingLockedKey;
    /// <summary>
    /// Entry k is the lock icon for armor value k + 1.
    /// </summary>
    public GameObject[] armorLockedKey;
    /// <summary>
    /// Entry k is the lock icon for escort value k.
    /// </summary>
    public GameObject[] escortLockedKey;

    /// <summary>
    /// Runs once before the first Update. It sets buttons to a locked baseline that Update then
    /// opens up frame by frame. Update only ever sets interactable to true, so this is the only
    /// place buttons get disabled again, on the next scene load.
    /// </summary>
    void Start()
    {
        // GetInt returns 0 for a missing key, so on the first launch this test passes and the
        // defaults are written. Once the flag is 1, later launches keep whatever was saved.
        if(PlayerPrefs.GetInt("FirstStart") != 1)
        {
            PlayerPrefs.SetInt("FirstStart", 1);
            // Body 0 and wing 1 are the values the Update loops never scan (the body loop starts
            // at 1, the wing loop at 2), so a fresh save shows no marker for them. Armor and
            // escort at -1 match no loop index, meaning nothing is equipped in those slots.
            PlayerPrefs.SetInt("Body", 0);
            PlayerPrefs.SetInt("Head", 0);
            PlayerPrefs.SetInt("Wing", 1);
            PlayerPrefs.SetInt("Armor", -1);
            PlayerPrefs.SetInt("Escort", -1);

            // Same defaults for the second character under the "CH2" key prefix, which the blue
            // markers read.
            PlayerPrefs.SetInt("CH2Body", 0);
            PlayerPrefs.SetInt("CH2Head", 0);
            PlayerPrefs.SetInt("CH2Wing", 1);
            PlayerPrefs.SetInt("CH2Armor", -1);
            PlayerPrefs.SetInt("CH2Escort", -1);

            // Same defaults for the third character under the "CH3" key prefix, which the green
            // markers read.
            PlayerPrefs.SetInt("CH3Body", 0);
            PlayerPrefs.SetInt("CH3Head", 0);
            PlayerPrefs.SetInt("CH3Wing", 1);
            PlayerPrefs.SetInt("CH3Armor", -1);
            PlayerPrefs.SetInt("CH3Escort", -1);

        }
        // The lookup runs on every Start, not only the first launch, so the field is filled
        // whenever this component starts.
        itemSelect = GameObject.Find("ItemPanel").GetComponent<ItemSelection>();
        // Wing entries 0 and 1 keep their inspector state. Everything from 2 up starts disabled
        // until Update finds its achievement key set.
        for(int i = 2; i < wingButtons.Length; i++)
        {
            wingButtons[i].GetComponent<Button>().interactable = false;
        }
        // Armor entry 0 keeps its inspector state; entries 1 and up start disabled.
        for(int i = 1; i < armorButtons.Length; i++)
        {
            armorButtons[i].GetComponent<Button>().interactable = false;
        }
        // Unlike wings and armor, every escort entry, including 0, starts disabled, because escort
        // 0 also needs an achievement.
        for(int i = 0; i < escortButtons.Length; i++)
        {
            escortButtons[i].GetComponent<Button>().interactable = false;
        }
        // Every body starts with its equip button off and its purchase button showing. Update
        // reverses both for each unlocked body.
        for(int i = 0; i < equipmentBodyButton.Length; i++)
        {
            equipmentBodyButton[i].interactable = false;
            purchaseBodyButton[i].SetActive(true);
        }
    }

    /// <summary>
    /// Rebuilds markers, lock icons and particles from PlayerPrefs on every frame, so it reacts to
    /// keys changed elsewhere without an event. The four loops run in a fixed order: body, wing,
    /// armor, escort. Within each loop, the equipped branches and the unlock checks write separate
    /// conditions, so they do not undo each other.
    /// </summary>
    void Update()
    {
        // i is a body value. The marker for value i sits at index i - 1 because the value 0 has no
        // marker.
        for (int i = 1; i < bodyButtons.Length; i++)
        {
            // The three tests form a priority chain. If two characters hold the same value, only
            // the first match shows. For example, Body = 5 and CH2Body = 5 gives bodyRed[4] on and
            // bodyBlue[4] off.
            if (i == PlayerPrefs.GetInt("Body"))
            {
                // Turning the other two colors off keeps one marker per value, even when a
                // different character held it on an earlier frame.
                bodyRed[i - 1].SetActive(true);
                bodyBlue[i - 1].SetActive(false);
                bodyGreen[i - 1].SetActive(false);
            }

            else if (i == PlayerPrefs.GetInt("CH2Body"))
            {
                // Reached only when the first character is not on value i. For example, with Body
                // = 0 and CH2Body = 2, the pass for i = 2 lands here and shows bodyBlue[1].
                bodyBlue[i - 1].SetActive(true);
                bodyRed[i - 1].SetActive(false);
                bodyGreen[i - 1].SetActive(false);
            }

            else if (i == PlayerPrefs.GetInt("CH3Body"))
            {
                // Reached only when neither of the first two characters holds value i.
                bodyGreen[i - 1].SetActive(true);
                bodyBlue[i - 1].SetActive(false);
                bodyRed[i - 1].SetActive(false);
            }

            else
            {
                // This branch does not use i. It checks all twelve bodies every time it runs, so
                // it repeats once for each scanned value no character holds, and each repeat
                // writes the same states. Body 1 unlocks through either Achievement2 or its own
                // named key, and each later body has the same two-key test.
                if (PlayerPrefs.GetInt("Achievement2") == 1 || PlayerPrefs.GetInt("Lovelace") == 1)
                {
                    // Once unlocked, the body can be equipped and no longer offers a purchase.
                    // Index 0 here is body value 1.
                    equipmentBodyButton[0].interactable = true;
                    purchaseBodyButton[0].SetActive(false);
                    // Markers are cleared only when no character holds body 1; otherwise the
                    // equipped branch above owns them. For example, with Body = 1, the pass for i
                    // = 1 turns bodyRed[0] on, and a later pass for i = 2 skips this clear because
                    // Body != 1 is false.
                    if (PlayerPrefs.GetInt("Body") != 1 && PlayerPrefs.GetInt("CH2Body") != 1 && PlayerPrefs.GetInt("CH3Body") !=1)
                    {
                        bodyRed[0].SetActive(false);
                        bodyBlue[0].SetActive(false);
                        bodyGreen[0].SetActive(false);
                    }
                    // The lock icon goes off as soon as either key is set, whether or not the body
                    // is equipped.
                    bodyLockedKey[0].SetActive(false);
                    // The particles follow the "JustUnlocked" flag on every frame. This class
                    // never resets the flag, so the effect stays on until other code writes
                    // something other than 1.
                    if(PlayerPrefs.GetInt("JustUnlockedLovelace") == 1)
                    {
                        bodyParticles[0].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[0].SetActive(false);
                    }

                    
                }
                else
                {
                    // The locked branch only shows the icon. It does not disable the equip button,
                    // show the purchase button or clear markers, so those keep whatever an earlier
                    // frame or Start set.
                    bodyLockedKey[0].SetActive(true);
                }

                // Body value 2, array index 1. Achievement6 also unlocks escort value 2 in the
                // escort pass, so one key opens items in two categories.
                if (PlayerPrefs.GetInt("Achievement6") == 1 || PlayerPrefs.GetInt("Archimedes") == 1)
                {
                    equipmentBodyButton[1].interactable = true;
                    purchaseBodyButton[1].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 2 && PlayerPrefs.GetInt("CH2Body") != 2 && PlayerPrefs.GetInt("CH3Body") != 2)
                    {
                        bodyRed[1].SetActive(false);
                        bodyBlue[1].SetActive(false);
                        bodyGreen[1].SetActive(false);
                    }
                    bodyLockedKey[1].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArchimedes") == 1)
                    {
                        bodyParticles[1].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[1].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[1].SetActive(true);
                }
                // Body value 3, array index 2. Achievement8 also unlocks armor value 5.
                if (PlayerPrefs.GetInt("Achievement8") == 1 || PlayerPrefs.GetInt("Franklin") == 1)
                {
                    equipmentBodyButton[2].interactable = true;
                    purchaseBodyButton[2].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 3 && PlayerPrefs.GetInt("CH2Body") != 3 && PlayerPrefs.GetInt("CH3Body") != 3)
                    {
                        bodyRed[2].SetActive(false);
                        bodyBlue[2].SetActive(false);
                        bodyGreen[2].SetActive(false);
                    }
                    bodyLockedKey[2].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedFranklin") == 1)
                    {
                        bodyParticles[2].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[2].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[2].SetActive(true);
                }
                // Body value 4, array index 3. Achievement9 also unlocks wing value 5.
                if (PlayerPrefs.GetInt("Achievement9") == 1 || PlayerPrefs.GetInt("Wu") == 1)
                {
                    equipmentBodyButton[3].interactable = true;
                    purchaseBodyButton[3].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 4 && PlayerPrefs.GetInt("CH2Body") != 4 && PlayerPrefs.GetInt("CH3Body") != 4)
                    {
                        bodyRed[3].SetActive(false);
                        bodyBlue[3].SetActive(false);
                        bodyGreen[3].SetActive(false);
                    }
                    bodyLockedKey[3].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWu") == 1)
                    {
                        bodyParticles[3].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[3].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[3].SetActive(true);
                }
                // Body value 5, array index 4. Achievement11 also unlocks escort value 4.
                if (PlayerPrefs.GetInt("Achievement11") == 1 || PlayerPrefs.GetInt("Germain") == 1)
                {
                    equipmentBodyButton[4].interactable = true;
                    purchaseBodyButton[4].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 5 && PlayerPrefs.GetInt("CH2Body") != 5 && PlayerPrefs.GetInt("CH3Body") != 5)
                    {
                        bodyRed[4].SetActive(false);
                        bodyBlue[4].SetActive(false);
                        bodyGreen[4].SetActive(false);
                    }
                    bodyLockedKey[4].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedGermain") == 1)
                    {
                        bodyParticles[4].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[4].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[4].SetActive(true);
                }
                // Body value 6, array index 5. Achievement12 also unlocks escort value 5.
                if (PlayerPrefs.GetInt("Achievement12") == 1 || PlayerPrefs.GetInt("Feynman") == 1)
                {
                    equipmentBodyButton[5].interactable = true;
                    purchaseBodyButton[5].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 6 && PlayerPrefs.GetInt("CH2Body") != 6 && PlayerPrefs.GetInt("CH3Body") != 6)
                    {
                        bodyRed[5].SetActive(false);
                        bodyBlue[5].SetActive(false);
                        bodyGreen[5].SetActive(false);
                    }
                    bodyLockedKey[5].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedFeynman") == 1)
                    {
                        bodyParticles[5].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[5].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[5].SetActive(true);
                }
                // Body value 7, array index 6. Achievement14 also unlocks armor value 7.
                if (PlayerPrefs.GetInt("Achievement14") == 1 || PlayerPrefs.GetInt("Maxwell") == 1)
                {
                    equipmentBodyButton[6].interactable = true;
                    purchaseBodyButton[6].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 7 && PlayerPrefs.GetInt("CH2Body") != 7 && PlayerPrefs.GetInt("CH3Body") != 7)
                    {
                        bodyRed[6].SetActive(false);
                        bodyBlue[6].SetActive(false);
                        bodyGreen[6].SetActive(false);
                    }
                    bodyLockedKey[6].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedMaxwell") == 1)
                    {
                        bodyParticles[6].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[6].SetActive(false);
                    }
                }
                else
                {
                    bodyLockedKey[6].SetActive(true);
                }
                // Body value 8, array index 7. Achievement16 also unlocks wing value 9.
                if (PlayerPrefs.GetInt("Achievement16") == 1 || PlayerPrefs.GetInt("Einstein") == 1)
                {
                    equipmentBodyButton[7].interactable = true;
                    purchaseBodyButton[7].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 8 && PlayerPrefs.GetInt("CH2Body") != 8 && PlayerPrefs.GetInt("CH3Body") != 8)
                    {
                        bodyRed[7].SetActive(false);
                        bodyBlue[7].SetActive(false);
                        bodyGreen[7].SetActive(false);
                    }
                    bodyLockedKey[7].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEinstein") == 1)
                    {
                        bodyParticles[7].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[7].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[7].SetActive(true);
                }
                // Body value 9, array index 8. Achievement17 also unlocks escort value 7.
                if (PlayerPrefs.GetInt("Achievement17") == 1 || PlayerPrefs.GetInt("Descartes") == 1)
                {
                    equipmentBodyButton[8].interactable = true;
                    purchaseBodyButton[8].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 9 && PlayerPrefs.GetInt("CH2Body") != 9 && PlayerPrefs.GetInt("CH3Body") != 9)
                    {
                        bodyRed[8].SetActive(false);
                        bodyBlue[8].SetActive(false);
                        bodyGreen[8].SetActive(false);
                    }
                    bodyLockedKey[8].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedDescartes") == 1)
                    {
                        bodyParticles[8].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[8].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[8].SetActive(true);
                }
                // Body value 10, array index 9. Achievement18 also unlocks armor value 8.
                if (PlayerPrefs.GetInt("Achievement18") == 1 || PlayerPrefs.GetInt("Kepler") == 1)
                {
                    equipmentBodyButton[9].interactable = true;
                    purchaseBodyButton[9].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 10 && PlayerPrefs.GetInt("CH2Body") != 10 && PlayerPrefs.GetInt("CH3Body") != 10)
                    {
                        bodyRed[9].SetActive(false);
                        bodyBlue[9].SetActive(false);
                        bodyGreen[9].SetActive(false);
                    }
                    bodyLockedKey[9].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedKepler") == 1)
                    {
                        bodyParticles[9].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[9].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[9].SetActive(true);
                }
                // Body value 11, array index 10. Achievement21 also unlocks wing value 11.
                if (PlayerPrefs.GetInt("Achievement21") == 1 || PlayerPrefs.GetInt("Planck") == 1)
                {
                    equipmentBodyButton[10].interactable = true;
                    purchaseBodyButton[10].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 11 && PlayerPrefs.GetInt("CH2Body") != 11 && PlayerPrefs.GetInt("CH3Body") != 11)
                    {
                        bodyRed[10].SetActive(false);
                        bodyBlue[10].SetActive(false);
                        bodyGreen[10].SetActive(false);
                    }
                    bodyLockedKey[10].SetActive(false);
                    if(PlayerPrefs.GetInt("JustUnlockedPlanck") == 1)
                    {
                        bodyParticles[10].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[10].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[10].SetActive(true);
                }
                // Body value 12, array index 11, the highest index used, so every body array needs
                // at least 12 entries. Achievement22 also unlocks wing 12 and armor 10.
                if (PlayerPrefs.GetInt("Achievement22") == 1 || PlayerPrefs.GetInt("Curie") == 1)
                {
                    equipmentBodyButton[11].interactable = true;
                    purchaseBodyButton[11].SetActive(false);
                    if (PlayerPrefs.GetInt("Body") != 12 && PlayerPrefs.GetInt("CH2Body") != 12 && PlayerPrefs.GetInt("CH3Body") != 12)
                    {
                        bodyRed[11].SetActive(false);
                        bodyBlue[11].SetActive(false);
                        bodyGreen[11].SetActive(false);
                    }
                    bodyLockedKey[11].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedCurie") == 1)
                    {
                        bodyParticles[11].SetActive(true);
                    }
                    else
                    {
                        bodyParticles[11].SetActive(false);
                    }

                }
                else
                {
                    bodyLockedKey[11].SetActive(true);
                }
            }

        }
        // i is a wing value starting at 2, so wing 1, the first-run default, never gets a marker
        // from this loop. The marker for value i sits at index i - 1.
        for (int i = 2; i < wingButtons.Length; i++)
        {
            // Same priority chain as the body loop: first character, then second, then third.
            if (i == PlayerPrefs.GetInt("Wing"))
            {
                wingRed[i-1].SetActive(true);
                wingBlue[i-1].SetActive(false);
                wingGreen[i-1].SetActive(false);
            }

            else if (i == PlayerPrefs.GetInt("CH2Wing"))
            {
                // Reached only when "Wing" does not equal i.
                wingBlue[i-1].SetActive(true);
                wingRed[i-1].SetActive(false);
                wingGreen[i-1].SetActive(false);
            }

            else if(i == PlayerPrefs.GetInt("CH3Wing"))
            {
                // Reached only when neither of the first two wing values equals i.
                wingGreen[i - 1].SetActive(true);
                wingBlue[i - 1].SetActive(false);
                wingRed[i - 1].SetActive(false);
            }

            else
            {
                // Wing unlocks depend on achievement keys alone, with no second key as bodies
                // have. This block does not use i and repeats for each unequipped wing value.
                // Three offsets apply to wing 2: button index 2, marker index 1, and lock icon and
                // particle index 0.
                if (PlayerPrefs.GetInt("Achievement1") == 1)
                {
                    // Indexes wingButtons by wing value, unlike the marker arrays, which are
                    // shifted down by one.
                    wingButtons[2].GetComponent<Button>().interactable = true;
                    // Clear wing 2's markers only when no character holds it, so the equipped
                    // branch keeps its color.
                    if (PlayerPrefs.GetInt("Wing") != 2 && PlayerPrefs.GetInt("CH2Wing") != 2 && PlayerPrefs.GetInt("CH3Wing") != 2)
                    {
                        wingRed[1].SetActive(false);
                        wingBlue[1].SetActive(false);
                        wingGreen[1].SetActive(false);
                    }
                    wingLockedKey[0].SetActive(false);
                    // Wing 2's effect tracks its own "JustUnlocked" key each frame; this class
                    // does not clear it.
                    if(PlayerPrefs.GetInt("JustUnlockedWing2") == 1)
                    {
                        wingParticles[0].SetActive(true);
                    }
                    else
                    {
                        wingParticles[0].SetActive(false);
                    }

                }
                else
                {
                    // Only the lock icon changes while locked. A button enabled earlier stays
                    // enabled.
                    wingLockedKey[0].SetActive(true);
                }

                // Wing value 3: button 3, marker 2, lock icon and particle 1. Achievement4 is used
                // by this item alone.
                if (PlayerPrefs.GetInt("Achievement4") == 1)
                {
                    wingButtons[3].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 3 && PlayerPrefs.GetInt("CH2Wing") != 3 && PlayerPrefs.GetInt("CH3Wing") != 3)
                    {
                        wingRed[2].SetActive(false);
                        wingBlue[2].SetActive(false);
                        wingGreen[2].SetActive(false);
                    }
                    wingLockedKey[1].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing3") == 1)
                    {
                        wingParticles[1].SetActive(true);
                    }
                    else
                    {
                        wingParticles[1].SetActive(false);
                    }
                }
                else
                {
                    wingLockedKey[1].SetActive(true);
                }

                // Wing value 4: button 4, marker 3, icon 2. Achievement7 also unlocks armor value
                // 4.
                if (PlayerPrefs.GetInt("Achievement7") == 1)
                {
                    wingButtons[4].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 4 && PlayerPrefs.GetInt("CH2Wing") != 4 && PlayerPrefs.GetInt("CH3Wing") != 4)
                    {
                        wingRed[3].SetActive(false);
                        wingBlue[3].SetActive(false);
                        wingGreen[3].SetActive(false);
                    }
                    wingLockedKey[2].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing4") == 1)
                    {
                        wingParticles[2].SetActive(true);
                    }
                    else
                    {
                        wingParticles[2].SetActive(false);
                    }
                }
                else
                {
                    wingLockedKey[2].SetActive(true);
                }

                // Wing value 5: button 5, marker 4, icon 3. Achievement9 also unlocks body value
                // 4.
                if (PlayerPrefs.GetInt("Achievement9") == 1)
                {
                    wingButtons[5].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 5 && PlayerPrefs.GetInt("CH2Wing") != 5 && PlayerPrefs.GetInt("CH3Wing") != 5)
                    {
                        wingRed[4].SetActive(false);
                        wingBlue[4].SetActive(false);
                        wingGreen[4].SetActive(false);
                    }
                    wingLockedKey[3].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing5") == 1)
                    {
                        wingParticles[3].SetActive(true);
                    }
                    else
                    {
                        wingParticles[3].SetActive(false);
                    }
                }
                else
                {
                    wingLockedKey[3].SetActive(true);
                }

                // Wing value 6: button 6, marker 5, icon 4. Achievement10 also unlocks escort
                // value 3.
                if(PlayerPrefs.GetInt("Achievement10") == 1)
                {
                    wingButtons[6].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 6 && PlayerPrefs.GetInt("CH2Wing") != 6 && PlayerPrefs.GetInt("CH3Wing") != 6)
                    {
                        wingRed[5].SetActive(false);
                        wingBlue[5].SetActive(false);
                        wingGreen[5].SetActive(false);
                    }
                    wingLockedKey[4].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing6") == 1)
                    {
                        wingParticles[4].SetActive(true);
                    }
                    else
                    {
                        wingParticles[4].SetActive(false);
                    }
                }
                else
                {
                    wingLockedKey[4].SetActive(true);
                }

                // Wing value 7: button 7, marker 6, icon 5. Achievement13 also unlocks armor value
                // 6.
                if (PlayerPrefs.GetInt("Achievement13") == 1)
                {
                    wingButtons[7].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 7 && PlayerPrefs.GetInt("CH2Wing") != 7 && PlayerPrefs.GetInt("CH3Wing") != 7)
                    {
                        wingRed[6].SetActive(false);
                        wingBlue[6].SetActive(false);
                        wingGreen[6].SetActive(false);
                    }
                    wingLockedKey[5].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing7") == 1)
                    {
                        wingParticles[5].SetActive(true);
                    }
                    else
                    {
                        wingParticles[5].SetActive(false);
                    }
                }
                else
                {
                    wingLockedKey[5].SetActive(true);
                }
                // Wing value 8: button 8, marker 7, icon 6. Achievement15 also unlocks escort
                // value 6.
                if(PlayerPrefs.GetInt("Achievement15") == 1)
                {
                    wingButtons[8].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 8 && PlayerPrefs.GetInt("CH2Wing") != 8 && PlayerPrefs.GetInt("CH3Wing") != 8)
                    {
                        wingRed[7].SetActive(false);
                        wingBlue[7].SetActive(false);
                        wingGreen[7].SetActive(false);
                    }
                    wingLockedKey[6].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing8") == 1)
                    {
                        wingParticles[6].SetActive(true);
                    }
                    else
                    {
                        wingParticles[6].SetActive(false);
                    }
                }
                else
                {
                    wingLockedKey[6].SetActive(true);
                }

                // Wing value 9: button 9, marker 8, icon 7. Achievement16 also unlocks body value
                // 8.
                if(PlayerPrefs.GetInt("Achievement16") == 1)
                {
                    wingButtons[9].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 9 && PlayerPrefs.GetInt("CH2Wing") != 9 && PlayerPrefs.GetInt("CH3Wing") != 9)
                    {
                        wingRed[8].SetActive(false);
                        wingBlue[8].SetActive(false);
                        wingGreen[8].SetActive(false);
                    }
                    wingLockedKey[7].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing9") == 1)
                    {
                        wingParticles[7].SetActive(true);
                    }
                    else
                    {
                        wingParticles[7].SetActive(false);
                    }

               }
                else
                {
                    wingLockedKey[7].SetActive(true);
                }

                // Wing value 10: button 10, marker 9, icon 8. Achievement19 also unlocks escort
                // value 8.
                if(PlayerPrefs.GetInt("Achievement19") == 1)
                {
                    wingButtons[10].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 10 && PlayerPrefs.GetInt("CH2Wing") != 10 && PlayerPrefs.GetInt("CH3Wing") != 10)
                    {
                        wingRed[9].SetActive(false);
                        wingBlue[9].SetActive(false);
                        wingGreen[9].SetActive(false);
                    }
                    wingLockedKey[8].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing10") == 1)
                    {
                        wingParticles[8].SetActive(true);
                    }
                    else
                    {
                        wingParticles[8].SetActive(false);
                    }

                }
                else
                {
                    wingLockedKey[8].SetActive(true);
                }
                // Wing value 11: button 11, marker 10, icon 9. Achievement21 also unlocks body
                // value 11.
                if (PlayerPrefs.GetInt("Achievement21") == 1)
                {
                    wingButtons[11].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 11 && PlayerPrefs.GetInt("CH2Wing") != 11 && PlayerPrefs.GetInt("CH3Wing") != 11)
                    {
                        wingRed[10].SetActive(false);
                        wingBlue[10].SetActive(false);
                        wingGreen[10].SetActive(false);
                    }
                    wingLockedKey[9].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing11") == 1)
                    {
                        wingParticles[9].SetActive(true);
                    }
                    else
                    {
                        wingParticles[9].SetActive(false);
                    }

                }
                else
                {
                    wingLockedKey[9].SetActive(true);
                }
                // Wing value 12, the highest: button 12, marker 11, icon 10. So wingButtons needs
                // 13 entries, the color arrays 12, and the icon and particle arrays 11.
                if (PlayerPrefs.GetInt("Achievement22") == 1)
                {
                    wingButtons[12].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Wing") != 12 && PlayerPrefs.GetInt("CH2Wing") != 12 && PlayerPrefs.GetInt("CH3Wing") != 12)
                    {
                        wingRed[11].SetActive(false);
                        wingBlue[11].SetActive(false);
                        wingGreen[11].SetActive(false);
                    }
                    wingLockedKey[10].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedWing12") == 1)
                    {
                        wingParticles[10].SetActive(true);
                    }
                    else
                    {
                        wingParticles[10].SetActive(false);
                    }

                }
                else
                {
                    wingLockedKey[10].SetActive(true);
                }
            }
        }
        // i is an armor value starting at 1. The default of -1 never matches, so no armor marker
        // shows until a value of 1 or more is saved. The marker for value i sits at index i - 1.
        for (int i = 1; i < armorButtons.Length; i++)
        {
            // Same priority as the other loops: the first character's value wins over CH2 and CH3
            // when they are equal.
            if (i == PlayerPrefs.GetInt("Armor"))
            {
                armorRed[i-1].SetActive(true);
                armorBlue[i-1].SetActive(false);
                armorGreen[i - 1].SetActive(false);
            }
            else if(i == PlayerPrefs.GetInt("CH2Armor"))
            {
                // Reached only when "Armor" does not equal i.
                armorBlue[i-1].SetActive(true);
                armorRed[i-1].SetActive(false);
                armorGreen[i - 1].SetActive(false);
            }

            else if (i == PlayerPrefs.GetInt("CH3Armor"))
            {
                // Reached only when neither of the first two armor values equals i.
                armorGreen[i - 1].SetActive(true);
                armorRed[i - 1].SetActive(false);
                armorBlue[i - 1].SetActive(false);
            }

            else
            {
                // Armor unlocks depend on achievement keys only. This block does not use i and
                // repeats for each unequipped armor value. Armor 1 uses button 1 and marker, icon
                // and particle index 0. Achievement1 also unlocks wing 2 and escort 0.
                if (PlayerPrefs.GetInt("Achievement1") == 1)
                {
                    armorButtons[1].GetComponent<Button>().interactable = true;
                    // The markers are cleared only when no character has armor 1 equipped.
                    if (PlayerPrefs.GetInt("Armor") != 1 && PlayerPrefs.GetInt("CH2Armor") != 1 && PlayerPrefs.GetInt("CH3Armor") != 1)
                    {
                        armorRed[0].SetActive(false);
                        armorBlue[0].SetActive(false);
                        armorGreen[0].SetActive(false);
                    }
                    armorLockedKey[0].SetActive(false);
                    // The effect shows while the "JustUnlocked" key for armor 1 reads 1.
                    if (PlayerPrefs.GetInt("JustUnlockedArmor1") == 1)
                    {
                        armorParticles[0].SetActive(true);
                    }
                    else
                    {
                        armorParticles[0].SetActive(false);
                    }

                }
                else
                {
                    // While locked, only the icon changes; earlier button states are kept.
                    armorLockedKey[0].SetActive(true);
                }
                // Armor value 2: button 2, index 1. Achievement2 also unlocks body value 1.
                if (PlayerPrefs.GetInt("Achievement2") == 1)
                {
                    armorButtons[2].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Armor") != 2 && PlayerPrefs.GetInt("CH2Armor") != 2 && PlayerPrefs.GetInt("CH3Armor") != 2)
                    {
                        armorRed[1].SetActive(false);
                        armorBlue[1].SetActive(false);
                        armorGreen[1].SetActive(false);
                    }
                    armorLockedKey[1].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArmor2") == 1)
                    {
                        armorParticles[1].SetActive(true);
                    }
                    else
                    {
                        armorParticles[1].SetActive(false);
                    }
                }
                else
                {
                    armorLockedKey[1].SetActive(true);
                }

                // Armor value 3: button 3, index 2. Achievement5 is used by this item alone.
                if (PlayerPrefs.GetInt("Achievement5") == 1)
                {
                    armorButtons[3].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Armor") != 3 && PlayerPrefs.GetInt("CH2Armor") != 3 && PlayerPrefs.GetInt("CH3Armor") != 3)
                    {
                        armorRed[2].SetActive(false);
                        armorBlue[2].SetActive(false);
                        armorGreen[2].SetActive(false);
                    }
                    armorLockedKey[2].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArmor3") == 1)
                    {
                        armorParticles[2].SetActive(true);
                    }
                    else
                    {
                        armorParticles[2].SetActive(false);
                    }
                }
                else
                {
                    armorLockedKey[2].SetActive(true);
                }

                // Armor value 4: button 4, index 3. Achievement7 also unlocks wing value 4.
                if (PlayerPrefs.GetInt("Achievement7") == 1)
                {
                    armorButtons[4].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Armor") != 4 && PlayerPrefs.GetInt("CH2Armor") != 4 && PlayerPrefs.GetInt("CH3Armor") != 4)
                    {
                        armorRed[3].SetActive(false);
                        armorBlue[3].SetActive(false);
                        armorGreen[3].SetActive(false);
                    }
                    armorLockedKey[3].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArmor4") == 1)
                    {
                        armorParticles[3].SetActive(true);
                    }
                    else
                    {
                        armorParticles[3].SetActive(false);
                    }
                }
                else
                {
                    armorLockedKey[3].SetActive(true);
                }

                // Armor value 5: button 5, index 4. Achievement8 also unlocks body value 3.
                if (PlayerPrefs.GetInt("Achievement8") == 1)
                {
                    armorButtons[5].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Armor") != 5 && PlayerPrefs.GetInt("CH2Armor") != 5 && PlayerPrefs.GetInt("CH3Armor") != 5)
                    {
                        armorRed[4].SetActive(false);
                        armorBlue[4].SetActive(false);
                        armorGreen[4].SetActive(false);
                    }
                    armorLockedKey[4].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArmor5") == 1)
                    {
                        armorParticles[4].SetActive(true);
                    }
                    else
                    {
                        armorParticles[4].SetActive(false);
                    }
                }
                else
                {
                    armorLockedKey[4].SetActive(true);
                }

                // Armor value 6: button 6, index 5. Achievement13 also unlocks wing value 7.
                if (PlayerPrefs.GetInt("Achievement13") == 1)
                {
                    armorButtons[6].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Armor") != 6 && PlayerPrefs.GetInt("CH2Armor") != 6 && PlayerPrefs.GetInt("CH3Armor") != 6)
                    {
                        armorRed[5].SetActive(false);
                        armorBlue[5].SetActive(false);
                        armorGreen[5].SetActive(false);
                    }
                    armorLockedKey[5].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArmor6") == 1)
                    {
                        armorParticles[5].SetActive(true);
                    }
                    else
                    {
                        armorParticles[5].SetActive(false);
                    }
                }
                else
                {
                    armorLockedKey[5].SetActive(true);
                }
                // Armor value 7: button 7, index 6. Achievement14 also unlocks body value 7.
                if(PlayerPrefs.GetInt("Achievement14") ==1)
                {
                    armorButtons[7].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Armor") != 7 && PlayerPrefs.GetInt("CH2Armor") != 7 && PlayerPrefs.GetInt("CH3Armor") != 7)
                    {
                        armorRed[6].SetActive(false);
                        armorBlue[6].SetActive(false);
                        armorGreen[6].SetActive(false);
                    }
                    armorLockedKey[6].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArmor7") == 1)
                    {
                        armorParticles[6].SetActive(true);
                    }
                    else
                    {
                        armorParticles[6].SetActive(false);
                    }
                }
                else
                {
                    armorLockedKey[6].SetActive(true);
                }
                // Armor value 8: button 8, index 7. Achievement18 also unlocks body value 10.
                if (PlayerPrefs.GetInt("Achievement18") == 1)
                {
                    armorButtons[8].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Armor") != 8 && PlayerPrefs.GetInt("CH2Armor") != 8 && PlayerPrefs.GetInt("CH3Armor") != 8)
                    {
                        armorRed[7].SetActive(false);
                        armorBlue[7].SetActive(false);
                        armorGreen[7].SetActive(false);
                    }
                    armorLockedKey[7].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArmor8") == 1)
                    {
                        armorParticles[7].SetActive(true);
                    }
                    else
                    {
                        armorParticles[7].SetActive(false);
                    }

                }
                else
                {
                    armorLockedKey[7].SetActive(true);
                }
                // Armor value 9: button 9, index 8. Achievement20 also unlocks escort value 9.
                if (PlayerPrefs.GetInt("Achievement20") == 1)
                {
                    armorButtons[9].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Armor") != 9 && PlayerPrefs.GetInt("CH2Armor") != 9 && PlayerPrefs.GetInt("CH3Armor") != 9)
                    {
                        armorRed[8].SetActive(false);
                        armorBlue[8].SetActive(false);
                        armorGreen[8].SetActive(false);
                    }
                    armorLockedKey[8].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArmor9") == 1)
                    {
                        armorParticles[8].SetActive(true);
                    }
                    else
                    {
                        armorParticles[8].SetActive(false);
                    }
                }
                else
                {
                    armorLockedKey[8].SetActive(true);
                }
                // Armor value 10, the highest: button 10, index 9. So armorButtons needs 11
                // entries and the other armor arrays 10.
                if (PlayerPrefs.GetInt("Achievement22") == 1)
                {
                    armorButtons[10].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Armor") != 10 && PlayerPrefs.GetInt("CH2Armor") != 10 && PlayerPrefs.GetInt("CH3Armor") != 10)
                    {
                        armorRed[9].SetActive(false);
                        armorBlue[9].SetActive(false);
                        armorGreen[9].SetActive(false);
                    }
                    armorLockedKey[9].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedArmor10") == 1)
                    {
                        armorParticles[9].SetActive(true);
                    }
                    else
                    {
                        armorParticles[9].SetActive(false);
                    }
                }
                else
                {
                    armorLockedKey[9].SetActive(true);
                }

                
            }
        }
        // i is an escort value starting at 0. Every escort array is indexed by the value itself,
        // with no offset. The default of -1 matches nothing, so no marker shows until an escort is
        // chosen.
        for (int i = 0; i < escortButtons.Length; i++)
        {
            // Escort 0 is a real item here, unlike body 0 or wing 1, so a saved value of 0 does
            // get a red marker.
            if (i == PlayerPrefs.GetInt("Escort"))
            {
                escortRed[i].SetActive(true);
                escortBlue[i].SetActive(false);
                escortGreen[i].SetActive(false);
            }
            else if(i == PlayerPrefs.GetInt("CH2Escort"))
            {
                // Reached only when "Escort" does not equal i.
                escortBlue[i].SetActive(true);
                escortRed[i].SetActive(false);
                escortGreen[i].SetActive(false);
            }
            else if (i == PlayerPrefs.GetInt("CH3Escort"))
            {
                // Reached only when neither of the first two escort values equals i.
                escortGreen[i].SetActive(true);
                escortBlue[i].SetActive(false);
                escortRed[i].SetActive(false);
            }

            else
            {
                // This block does not use i. Escort 0 uses index 0 in every escort array.
                // Achievement1 also unlocks wing 2 and armor 1.
                if (PlayerPrefs.GetInt("Achievement1") == 1)
                {
                    escortButtons[0].GetComponent<Button>().interactable = true;
                    // The comparison is against 0 because escort indices are not shifted.
                    if (PlayerPrefs.GetInt("Escort") != 0 && PlayerPrefs.GetInt("CH2Escort") != 0 && PlayerPrefs.GetInt("CH3Escort") != 0)
                    {
                        escortRed[0].SetActive(false);
                        escortBlue[0].SetActive(false);
                        escortGreen[0].SetActive(false);
                    }
                    escortLockedKey[0].SetActive(false);
                    // The effect shows while the "JustUnlocked" key for escort 0 reads 1; this
                    // class never clears it.
                    if (PlayerPrefs.GetInt("JustUnlockedEscort0") == 1)
                    {
                        escortParticles[0].SetActive(true);
                    }
                    else
                    {
                        escortParticles[0].SetActive(false);
                    }

                }
                else
                {
                    // While locked, only the icon changes; the button stays as Start or an earlier
                    // frame set it.
                    escortLockedKey[0].SetActive(true);
                }
                // Escort value 1. Achievement3 is used by this item alone.
                if (PlayerPrefs.GetInt("Achievement3") == 1)
                {
                    escortButtons[1].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Escort") != 1 && PlayerPrefs.GetInt("CH2Escort") != 1 && PlayerPrefs.GetInt("CH3Escort") != 1)
                    {
                        escortRed[1].SetActive(false);
                        escortBlue[1].SetActive(false);
                        escortGreen[1].SetActive(false);
                    }
                    escortLockedKey[1].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEscort1") == 1)
                    {
                        escortParticles[1].SetActive(true);
                    }
                    else
                    {
                        escortParticles[1].SetActive(false);
                    }

                }
                else
                {
                    escortLockedKey[1].SetActive(true);
                }
                // Escort value 2. Achievement6 also unlocks body value 2.
                if (PlayerPrefs.GetInt("Achievement6") == 1)
                {
                    escortButtons[2].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Escort") != 2 && PlayerPrefs.GetInt("CH2Escort") != 2 && PlayerPrefs.GetInt("CH3Escort") != 2)
                    {
                        escortRed[2].SetActive(false);
                        escortBlue[2].SetActive(false);
                        escortGreen[2].SetActive(false);
                    }
                    escortLockedKey[2].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEscort2") == 1)
                    {
                        escortParticles[2].SetActive(true);
                    }
                    else
                    {
                        escortParticles[2].SetActive(false);
                    }
                }
                else
                {
                    escortLockedKey[2].SetActive(true);
                }

                // Escort value 3. Achievement10 also unlocks wing value 6.
                if (PlayerPrefs.GetInt("Achievement10") == 1)
                {
                    escortButtons[3].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Escort") != 3 && PlayerPrefs.GetInt("CH2Escort") != 3 && PlayerPrefs.GetInt("CH3Escort") != 3)
                    {
                        escortRed[3].SetActive(false);
                        escortBlue[3].SetActive(false);
                        escortGreen[3].SetActive(false);
                    }
                    escortLockedKey[3].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEscort3") == 1)
                    {
                        escortParticles[3].SetActive(true);
                    }
                    else
                    {
                        escortParticles[3].SetActive(false);
                    }
                }
                else
                {
                    escortLockedKey[3].SetActive(true);
                }

                // Escort value 4. Achievement11 also unlocks body value 5.
                if (PlayerPrefs.GetInt("Achievement11") == 1)
                {
                    escortButtons[4].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Escort") != 4 && PlayerPrefs.GetInt("CH2Escort") != 4 && PlayerPrefs.GetInt("CH3Escort") != 4)
                    {
                        escortRed[4].SetActive(false);
                        escortBlue[4].SetActive(false);
                        escortGreen[4].SetActive(false);
                    }
                    escortLockedKey[4].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEscort4") == 1)
                    {
                        escortParticles[4].SetActive(true);
                    }
                    else
                    {
                        escortParticles[4].SetActive(false);
                    }
                }
                else
                {
                    escortLockedKey[4].SetActive(true);
                }

                // Escort value 5. Achievement12 also unlocks body value 6.
                if (PlayerPrefs.GetInt("Achievement12") == 1)
                {
                    escortButtons[5].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Escort") != 5 && PlayerPrefs.GetInt("CH2Escort") != 5 && PlayerPrefs.GetInt("CH3Escort") != 5)
                    {
                        escortRed[5].SetActive(false);
                        escortBlue[5].SetActive(false);
                        escortGreen[5].SetActive(false);
                    }
                    escortLockedKey[5].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEscort5") == 1)
                    {
                        escortParticles[5].SetActive(true);
                    }
                    else
                    {
                        escortParticles[5].SetActive(false);
                    }
                }
                else
                {
                    escortLockedKey[5].SetActive(true);
                }

                // Escort value 6. Achievement15 also unlocks wing value 8.
                if (PlayerPrefs.GetInt("Achievement15") == 1)
                {
                    escortButtons[6].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Escort") != 6 && PlayerPrefs.GetInt("CH2Escort") != 6 && PlayerPrefs.GetInt("CH3Escort") != 6)
                    {
                        escortRed[6].SetActive(false);
                        escortBlue[6].SetActive(false);
                        escortGreen[6].SetActive(false);
                    }
                    escortLockedKey[6].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEscort6") == 1)
                    {
                        escortParticles[6].SetActive(true);
                    }
                    else
                    {
                        escortParticles[6].SetActive(false);
                    }
               }
                else
                {
                    escortLockedKey[6].SetActive(true);
                }
                // Escort value 7. Achievement17 also unlocks body value 9.
                if(PlayerPrefs.GetInt("Achievement17") == 1)
                {
                    escortButtons[7].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Escort") != 7 && PlayerPrefs.GetInt("CH2Escort") != 7 && PlayerPrefs.GetInt("CH3Escort") != 7)
                    {
                        escortRed[7].SetActive(false);
                        escortBlue[7].SetActive(false);
                        escortGreen[7].SetActive(false);
                    }
                    escortLockedKey[7].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEscort7") == 1)
                    {
                        escortParticles[7].SetActive(true);
                    }
                    else
                    {
                        escortParticles[7].SetActive(false);
                    }
                }
                else
                {
                    escortLockedKey[7].SetActive(true);
                }

                // Escort value 8. Achievement19 also unlocks wing value 10.
                if (PlayerPrefs.GetInt("Achievement19") == 1)
                {
                    escortButtons[8].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Escort") != 8 && PlayerPrefs.GetInt("CH2Escort") != 8 && PlayerPrefs.GetInt("CH3Escort") != 8)
                    {
                        escortRed[8].SetActive(false);
                        escortBlue[8].SetActive(false);
                        escortGreen[8].SetActive(false);
                    }
                    escortLockedKey[8].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEscort8") == 1)
                    {
                        escortParticles[8].SetActive(true);
                    }
                    else
                    {
                        escortParticles[8].SetActive(false);
                    }
                }
                else
                {
                    escortLockedKey[8].SetActive(true);
                }
                // Escort value 9, the highest, so every escort array needs at least 10 entries.
                // Achievement20 also unlocks armor value 9.
                if(PlayerPrefs.GetInt("Achievement20") == 1)
                {
                    escortButtons[9].GetComponent<Button>().interactable = true;
                    if (PlayerPrefs.GetInt("Escort") != 9 && PlayerPrefs.GetInt("CH2Escort") != 9 && PlayerPrefs.GetInt("CH3Escort") != 9)
                    {
                        escortRed[9].SetActive(false);
                        escortBlue[9].SetActive(false);
                        escortGreen[9].SetActive(false);
                    }
                    escortLockedKey[9].SetActive(false);
                    if (PlayerPrefs.GetInt("JustUnlockedEscort9") == 1)
                    {
                        escortParticles[9].SetActive(true);
                    }
                    else
                    {
                        escortParticles[9].SetActive(false);
                    }
                }
                else
                {
                    escortLockedKey[9].SetActive(true);
                }
            }
        }
    }

    /// <summary>
    /// Public so it can be called from outside, for example by a UI event. It only stores a flag.
    /// The "CH2" equipment keys already get their defaults in Start, and nothing in this class
    /// reads "CH2Player".
    /// </summary>
    public void Unlock2ndCharacter()
    {
        PlayerPrefs.SetInt("CH2Player", 1);
    }

    /// <summary>
    /// Works like Unlock2ndCharacter for the third character's flag. Nothing in this class reads
    /// "CH3Player".
    /// </summary>
    public void Unlock3rdCharacter()
    {
        PlayerPrefs.SetInt("CH3Player", 1);
    }
}

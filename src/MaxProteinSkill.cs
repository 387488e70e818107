/*
 * Gives the player unlimited protein for a while. Start saves the player's proteinMagazine,
 * countText and count. Every Update then overwrites them with 999999 and the text MAX. After five
 * seconds, or as soon as no Player-tagged object is found, the saved values are written back,
 * SetCountText is called and this object is destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MaxProteinSkill : MonoBehaviour
{
    private PlayerController player;
    public int tempProtein;
    public Text tempText;
    public int tempCount;

    public bool triggered;
    public bool maxProteinIsActive;

    // Start is called before the first frame update
    void Start()
    {
        triggered = false;

        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        tempProtein = player.proteinMagazine; // restore the player's protein magazine after 5 sec
        tempText = player.countText; // restore the text after 5 secs
        tempCount = player.count; // restore the count after 5 secs

        triggered = true;

    }

    // Update is called once per frame
    void Update()
    {
        player.proteinMagazine = 999999;
        player.countText.text = "MAX"; // change the UI text
        player.count = 999999;

        // maxProteinIsActive is never reset, so only one SetInactive coroutine starts for each
        // instance.
        if (this.gameObject.activeSelf == true && maxProteinIsActive == false)
        {
            maxProteinIsActive = true;
            StartCoroutine(SetInactive());
        }

        // If the player object is gone, the saved magazine is also stored in the TempProtein pref
        // before the other values are restored through the cached reference.
        if(GameObject.FindGameObjectWithTag("Player") == null)
        {
            PlayerPrefs.SetInt("TempProtein", tempProtein);
            // GetComponentInChildren also searches this object itself, so it can return this same
            // component.
            MaxProteinSkill proteinSkill = GetComponentInChildren<MaxProteinSkill>();
            player.countText.text = proteinSkill.tempText.text;
            player.proteinMagazine = proteinSkill.tempProtein;
            player.count = proteinSkill.tempCount;
            proteinSkill.triggered = false;
            player.SetCountText();
            Destroy(this.gameObject);
        }
    }

    IEnumerator SetInactive()
    {
        yield return new WaitForSeconds(5);
        MaxProteinSkill proteinSkill = GetComponentInChildren<MaxProteinSkill>();
        // The player is looked up again rather than reusing the reference cached in Start.
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerController>();
        player.countText.text = proteinSkill.tempText.text;
        player.proteinMagazine = proteinSkill.tempProtein;
        player.count = proteinSkill.tempCount;
        proteinSkill.triggered = false;
        player.SetCountText();
        Destroy(this.gameObject);
    }
}

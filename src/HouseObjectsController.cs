/*
 * Tracks the home wall's health, swaps between strong, normal and weak wall visuals as it drops,
 * and mirrors the value on a slider. Each enemy collision takes 5. Other scripts, such as
 * HouseHPInstant, add to wallHealth directly, and Update clamps it to 100. At zero or below, it
 * writes House = 0 to PlayerPrefs, hides the wall and runs a staggered explosion and smoke
 * sequence that ends by writing GameOver = 2. Start must run first, so that House is reset to 1
 * and the slider maximum is taken from the starting wallHealth.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HouseObjectsController : MonoBehaviour {

    public GameObject strongWall;
    public GameObject normalWall;
    public GameObject weakWall;
    public Slider houseSlider;
    /// <summary>
    /// Shared with pickups that add to it directly. The value it holds at Start becomes the
    /// slider's maximum.
    /// </summary>
    public float wallHealth;
    public GameObject healthImage;
    public GameObject wall;
    public GameObject houseExplosion;
    public GameObject houseExplosion2;
    public GameObject houseExplosion3;
    public GameObject houseExplosion4;
    public GameObject houseExplosion5;
    public GameObject houseExplosion6;
    public GameObject houseExplosion7;
    public GameObject[] houseSmoke;

    // Use this for initialization
    void Start () {
        // PlayerPrefs persists between runs, so House is reset here; otherwise a 0 left over from
        // a lost game would trigger destruction straight away.
        PlayerPrefs.SetInt("House", 1);
        strongWall.SetActive(true);
        normalWall.SetActive(false);
        weakWall.SetActive(false);
        //Setting Slider Max Value
        houseSlider.maxValue = wallHealth;
    }

    // Update is called once per frame
    void Update () {
		// Bands: above 66 shows the strong wall, above 33 up to 66 shows the normal wall, and above 0
		// up to 33 shows the weak wall and the health image. For example, 40 falls in the normal
		// band. The strong and normal bands hide the other wall stages and the health image.
		if(wallHealth > 66)
        {
            strongWall.SetActive(true);
            normalWall.SetActive(false);
            weakWall.SetActive(false);
            healthImage.SetActive(false);
        }
        else if(wallHealth <= 66 && wallHealth > 33)
        {
            normalWall.SetActive(true);
            strongWall.SetActive(false);
            weakWall.SetActive(false);
            healthImage.SetActive(false);
        }
        else if(wallHealth <= 33 && wallHealth > 0)
        {
            weakWall.SetActive(true);
            normalWall.SetActive(false);
            healthImage.SetActive(true);

        }
        else if(wallHealth <= 0)
        {
            PlayerPrefs.SetInt("House", 0);
            wall.SetActive(false);

        }

        if(wallHealth > 100)
        {
            wallHealth = 100;
        }

        if(PlayerPrefs.GetInt("House") == 0)
        {
            StartCoroutine(HouseIsDestroyed());
        }

        //Slider Value Update
        houseSlider.value = wallHealth;
	}

    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // Each hit costs 5, so a wall at 100 falls after 20 enemy collisions.
            wallHealth -= 5;
        }
    }

    IEnumerator HouseIsDestroyed()
    {
        houseExplosion.SetActive(true);

        yield return new WaitForSeconds(0.1f);

        houseExplosion2.SetActive(true);
        StartCoroutine(HouseSmokeActive(0));

        yield return new WaitForSeconds(0.1f);

        houseExplosion3.SetActive(true);
        StartCoroutine(HouseSmokeActive(1));

        yield return new WaitForSeconds(0.1f);

        houseExplosion4.SetActive(true);

        yield return new WaitForSeconds(0.1f);

        houseExplosion5.SetActive(true);
        StartCoroutine(HouseSmokeActive(2));
        
        yield return new WaitForSeconds(0.1f);

        houseExplosion6.SetActive(true);
        StartCoroutine(HouseSmokeActive(3));

        yield return new WaitForSeconds(0.1f);

        houseExplosion7.SetActive(true);

        yield return new WaitForSeconds(2);

        PlayerPrefs.SetInt("GameOver", 2);
    }

    /// <summary>
    /// Shows one smoke object half a second after it is called, so each smoke puff trails its
    /// explosion step.
    /// </summary>
    IEnumerator HouseSmokeActive(int index)
    {
        yield return new WaitForSeconds(0.5f);
        houseSmoke[index].SetActive(true);
    }
}

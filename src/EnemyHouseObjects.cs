/*
 * Tracks the enemy house's wall health, swaps between the strong, normal and weak wall objects as
 * it falls, and mirrors the value on a slider. The EnemyHouse preference is the shared signal.
 * Start sets it to 1. Zero health here, or player contact in EnemyHouseWall, sets it to 0, which
 * starts the explosion sequence. That sequence ends by setting the GameOver preference to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EnemyHouseObjects : MonoBehaviour
{
    public GameObject strongWall;
    public GameObject normalWall;
    public GameObject weakWall;

    public Slider houseSlider;

    public float enemyWallHealth;

    public GameObject wall;

    public GameObject houseExplosion;
    public GameObject houseExplosion2;
    public GameObject houseExplosion3;
    public GameObject houseExplosion4;
    public GameObject houseExplosion5;
    public GameObject houseExplosion6;
    public GameObject houseExplosion7;
    public GameObject[] houseSmoke;
    
    // Start is called before the first frame update
    void Start()
    {
        PlayerPrefs.SetInt("EnemyHouse",1);

        strongWall.SetActive(true);
        normalWall.SetActive(false);
        weakWall.SetActive(false);

         // The slider's range comes from the starting health, while Update caps health at 100.
         houseSlider.maxValue = enemyWallHealth;
    }

    // Update is called once per frame
    void Update()
    {
 

      // For example, 50 shows the normal wall, 20 shows the weak wall, and 0 or below hides the
      // wall object entirely.
      if(enemyWallHealth <= 66 && enemyWallHealth > 33)
        {
        normalWall.SetActive(true);
        strongWall.SetActive(false);

        }else if(enemyWallHealth <= 33 && enemyWallHealth > 0){
        weakWall.SetActive(true);
        normalWall.SetActive(false); 
        }else if(enemyWallHealth <= 0){
        PlayerPrefs.SetInt("EnemyHouse",0);
        wall.SetActive(false);
        
        } 

         if(enemyWallHealth > 100)
         {
             enemyWallHealth = 100;
         }   

         
        


         if(PlayerPrefs.GetInt("EnemyHouse") == 0){
             StartCoroutine(HouseIsDestroyed());
         }

         houseSlider.value = enemyWallHealth;



    }

    
     void OnCollisionEnter2D(Collision2D other)
    {
       if(other.gameObject.tag == "Army"){
        // Each Army hit removes 5, so a full 100 takes 20 hits.
        enemyWallHealth -= 5f; 
       }
        
    }


    /// <summary>
    /// Seven explosions appear 0.1 s apart, the last at 0.6 s. Smokes 0 to 3 each appear 0.5 s
    /// after they are started. GameOver is set 2 s after the last explosion, at about 2.6 s.
    /// </summary>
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

        yield return new WaitForSeconds(2.0f);


        PlayerPrefs.SetInt("GameOver",1);
    }

    IEnumerator HouseSmokeActive(int index)
    {
        yield return new WaitForSeconds(0.5f);
         houseSmoke[index].SetActive(true);
    }

}

/*
 * Chooses which enemy spawner to turn on for the current level. Awake reads the LevelLoader string
 * from PlayerPrefs and activates one entry of enemySpawnList, or none if the string matches no
 * case. It also holds a coroutine that places a small home army at fixed points in timed steps.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpawnController : MonoBehaviour
{
    /// <summary>
    /// Order matters: index 2*(N-1) belongs to HeroN_1 and 2*(N-1)+1 to HeroN_2, with Hero13 at 24,
    /// so the list needs 25 entries for every level to work.
    /// </summary>
    public GameObject[] enemySpawnList;
    /// <summary>
    /// Spawn points for InstantiateArmy, used in order: 0, then 1 and 2, then 3 and 4.
    /// </summary>
    public Transform[] homeArmyInstPoint;

    /// <summary>
    /// Runs in Awake, before any Start, so the chosen spawner is active from the scene's first
    /// frame.
    /// </summary>
    void Awake()
    {

        if(PlayerPrefs.GetString("LevelLoader") == "Hero1_1")
        {
            enemySpawnList[0].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero1_2")
        {
            enemySpawnList[1].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero2_1")
        {
            enemySpawnList[2].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero2_2")
        {
            enemySpawnList[3].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero3_1")
        {
            enemySpawnList[4].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero3_2")
        {
            enemySpawnList[5].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero4_1")
        {
            enemySpawnList[6].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero4_2")
        {
            enemySpawnList[7].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero5_1")
        {
            // Example: Hero5_1 gives 2*(5-1) = 8.
            enemySpawnList[8].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero5_2")
        {
            enemySpawnList[9].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero6_1")
        {
            enemySpawnList[10].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero6_2")
        {
            enemySpawnList[11].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero7_1")
        {
            enemySpawnList[12].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero7_2")
        {
            enemySpawnList[13].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero8_1")
        {
            enemySpawnList[14].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero8_2")
        {
            enemySpawnList[15].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero9_1")
        {
            enemySpawnList[16].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero9_2")
        {
            enemySpawnList[17].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero10_1")
        {
            enemySpawnList[18].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero10_2")
        {
            enemySpawnList[19].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero11_1")
        {
            enemySpawnList[20].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero11_2")
        {
            enemySpawnList[21].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero12_1")
        {
            enemySpawnList[22].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero12_2")
        {
            enemySpawnList[23].SetActive(true);
        }
        else if(PlayerPrefs.GetString("LevelLoader") == "Hero13")
        {
            // Hero13 has no _1 or _2 suffix and takes the slot after Hero12_2.
            enemySpawnList[24].SetActive(true);
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Each loop pass spawns one or two copies of army and then waits 0.5 s. Pass 0 uses point 0,
    /// pass 1 uses points 1 and 2, and pass 2 uses points 3 and 4. So iterateNumber 3 spawns five
    /// units over 1.5 s; passes from 3 on match no branch and spawn nothing.
    /// </summary>
    IEnumerator InstantiateArmy(GameObject army, int iterateNumber){
        
        for (int i = 0; i < iterateNumber; i++)
        {
            if(i == 0){
                Instantiate(army, homeArmyInstPoint[i].position, homeArmyInstPoint[i].rotation);
                yield return new WaitForSeconds(0.5f);
            }
            else if(i == 1){
                Instantiate(army, homeArmyInstPoint[i].position, homeArmyInstPoint[i].rotation);
                Instantiate(army, homeArmyInstPoint[i+1].position, homeArmyInstPoint[i+1].rotation);
                yield return new WaitForSeconds(0.5f);
            }
            else if(i == 2){
                // The offsets shift by one from the previous branch because points 1 and 2 were
                // already used at i == 1.
                Instantiate(army, homeArmyInstPoint[i+1].position, homeArmyInstPoint[i+1].rotation);
                Instantiate(army, homeArmyInstPoint[i+2].position, homeArmyInstPoint[i+2].rotation);
                yield return new WaitForSeconds(0.5f);
            }
        }
        
    }
}

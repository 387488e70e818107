/*
 * Turns on the hero chosen through the LevelLoader preference. When that preference is
 * InfinityScene, it also runs an endless enemy-hero wave loop. Start activates one matching entry
 * of heroesObjects and enables spawner 0 for infinity play. Update then waits until no object
 * tagged EnemyHero remains and counts down a cooldown. It either activates the next scripted hero
 * while moving the active spawner along in step, or, from round 25 on, releases random pairs of
 * heroes with a random spawner that is also handed to populationCTR.
 */
using UnityEngine;

public class GameSceneController : MonoBehaviour {

    public GameObject[] heroesObjects;

    [Header("Inifinity Scene Variables")]
    public GameObject[] enemySpawners;
    /// <summary>
    /// Rounds 0 to 24 activate the entry whose index equals the round, and random waves draw from 0
    /// to 11 and from 13 to 23.
    /// </summary>
    public GameObject[] infinityHeroeObjects;
    public Transform enemyHeroSpawnPoint;
    /// <summary>
    /// Counts scripted rounds already started; once it reaches 25 it stops growing and Update
    /// switches to random waves.
    /// </summary>
    public int infinityRound;
    /// <summary>
    /// Seconds left before the next wave; it only ticks down while no EnemyHero exists, so the wait
    /// restarts counting once the last enemy hero is gone.
    /// </summary>
    float enemyHeroSpawnCD;

    public PopulationController populationCTR;
	// Use this for initialization
	void Start () {
        // Key HeroN_k maps to index 2*(N-1)+(k-1), so Hero5_2 activates index 9 and Hero13
        // activates index 24; heroesObjects needs at least 25 entries.
        if (PlayerPrefs.GetString("LevelLoader") == "Hero1_1")
        {
            heroesObjects[0].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero1_2")
        {
            heroesObjects[1].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero2_1")
        {
            heroesObjects[2].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero2_2")
        {
            heroesObjects[3].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero3_1")
        {
            heroesObjects[4].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero3_2")
        {
            heroesObjects[5].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero4_1")
        {
            heroesObjects[6].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero4_2")
        {
            heroesObjects[7].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero5_1")
        {
            heroesObjects[8].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero5_2")
        {
            heroesObjects[9].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero6_1")
        {
            heroesObjects[10].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero6_2")
        {
            heroesObjects[11].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero7_1")
        {
            heroesObjects[12].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero7_2")
        {
            heroesObjects[13].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero8_1")
        {
            heroesObjects[14].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero8_2")
        {
            heroesObjects[15].SetActive(true);
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero9_1")
        {
            heroesObjects[16].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero9_2")
        {
            heroesObjects[17].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero10_1")
        {
            heroesObjects[18].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero10_2")
        {
            heroesObjects[19].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero11_1")
        {
            heroesObjects[20].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero11_2")
        {
            heroesObjects[21].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero12_1")
        {
            heroesObjects[22].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero12_2")
        {
            heroesObjects[23].SetActive(true);
        }

        else if (PlayerPrefs.GetString("LevelLoader") == "Hero13")
        {
            heroesObjects[24].SetActive(true);
        }

        // Reset on every scene start, so the zero cooldown lets round 0 fire on the first frame
        // that has no enemy hero.
        infinityRound = 0;
        enemyHeroSpawnCD = 0;
        if (PlayerPrefs.GetString("LevelLoader") == "InfinityScene")
        {
            // Spawner 0 pairs with round 0; each later round turns on its own spawner and turns
            // off the previous one.
            enemySpawners[0].SetActive(true);
        }
    }

    private void Update()
    {
        // FindWithTag returns null when no active object carries the tag, so waves advance only
        // after every enemy hero is deactivated or destroyed.
        if (PlayerPrefs.GetString("LevelLoader") == "InfinityScene"
            && GameObject.FindWithTag("EnemyHero") == null)
        {
            enemyHeroSpawnCD -= Time.deltaTime;

            if(infinityRound < 25 && enemyHeroSpawnCD <= 0f)
            {
                enemyHeroSpawnCD = 2f;
                // Only the hero whose index equals infinityRound is activated; e.g. in round 3,
                // hero 3 and spawner 3 turn on and spawner 2 turns off.
                for (int heroId = 0; heroId < infinityHeroeObjects.Length; heroId ++)
                {
                    if(heroId == infinityRound)
                    {
                        infinityHeroeObjects[heroId].SetActive(true);

                        // Round 0 skips the swap because its spawner was enabled in Start and
                        // there is no previous one.
                        if(heroId != 0)
                        {
                            enemySpawners[heroId].SetActive(true);
                            enemySpawners[heroId - 1].SetActive(false);
                        }
                        
                    }
                }
                
                infinityRound++;
            }

            else if(infinityRound >= 25 && enemyHeroSpawnCD <= 0f)
            {
                enemyHeroSpawnCD = 7f;
                // Random.Range with int arguments excludes the upper bound, so the first hero
                // comes from 0 to 11 and the second from 13 to 23, which keeps the two picks
                // different.
                int randomHeroOne = Random.Range(0, 12);
                int randomHeroTwo = Random.Range(13, 24);
                infinityHeroeObjects[randomHeroOne].SetActive(true);
                infinityHeroeObjects[randomHeroTwo].SetActive(true);

                // Both heroes start at the same x, two units above and below the centre line.
                infinityHeroeObjects[randomHeroOne].transform.position = new Vector3(14, 2, 0);
                infinityHeroeObjects[randomHeroTwo].transform.position = new Vector3(14, -2, 0);
                
                // All spawners go off first so that exactly one, picked from 25 to 33, stays
                // active; populationCTR receives that same spawner.
                foreach (GameObject spawner in enemySpawners)
                {
                    spawner.SetActive(false);
                }

                int randomSpawner = Random.Range(25, 34);
                enemySpawners[randomSpawner].SetActive(true);
                populationCTR.enemySpawner = enemySpawners[randomSpawner];
                
            }
        }
    }
}

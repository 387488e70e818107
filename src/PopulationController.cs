/*
 * Keeps live counts of objects tagged "Army" and "Enemy", shows them on two Text labels, and
 * switches each side's spawner off while its count is 15 or more. Every frame, Update rebuilds
 * both lists from tag searches and refreshes the labels and their colours. It also sets the public
 * overpopulation flag from the army cap. In the levels named in the long "LevelLoader" check, a
 * random cooldown forces the enemy spawner's WaveSpawner countdown to zero while the army is
 * large.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PopulationController : MonoBehaviour {
    public Text armyPopulationText;
    public Text enemyPopulationText;
    public List<GameObject> armyTotalNumber;
    public List<GameObject> enemyTotalNumber;
    public GameObject armySpawner;
    public GameObject enemySpawner;
    public bool overpopulation;
    /// <summary>
    /// Seconds left before the next forced enemy wave; it only counts down in the listed levels.
    /// </summary>
    private float populationSpawnCD;
    // Start is called before the first frame update
    void Start () {
        armyPopulationText.text = 0.ToString ();
        enemyPopulationText.text = 0.ToString ();
        overpopulation = false;
        // The int overload returns 5 to 9, so the first forced wave can come no sooner than 5
        // seconds in.
        populationSpawnCD = Random.Range (5, 10);
        enemySpawner = GameObject.FindGameObjectWithTag ("EnemySpawnsList");

    }

    // Update is called once per frame
    void Update () {
        // In "InfinityScene" the spawner may not exist yet at Start, so the tag search is retried
        // each frame until it finds it.
        if (PlayerPrefs.GetString ("LevelLoader") == "InfinityScene" && enemySpawner == null) {
            enemySpawner = GameObject.FindGameObjectWithTag ("EnemySpawnsList");
        }
        List<GameObject> tempArmy = new List<GameObject> ();
        tempArmy.AddRange (GameObject.FindGameObjectsWithTag ("Army"));
        List<GameObject> tempEnemy = new List<GameObject> ();
        tempEnemy.AddRange (GameObject.FindGameObjectsWithTag ("Enemy"));
        // A list is swapped only when its count changes; everything below reads only Count, so a
        // same-sized list gives the same result.
        if (armyTotalNumber.Count != tempArmy.Count) {
            armyTotalNumber = tempArmy;
        }
        if (enemyTotalNumber.Count != tempEnemy.Count) {
            enemyTotalNumber = tempEnemy;
        }
        armyPopulationText.text = armyTotalNumber.Count.ToString ();
        enemyPopulationText.text = enemyTotalNumber.Count.ToString ();
        // Exactly 15 already counts as over the cap. The labels turn red and the spawner is
        // disabled until the count drops to 14.
        if (armyTotalNumber.Count >= 15) {
            armySpawner.SetActive (false);
            armyPopulationText.color = Color.red;
            overpopulation = true;
        } else {
            armySpawner.SetActive (true);
            armyPopulationText.color = Color.white;
            overpopulation = false;
        }
        if (enemyTotalNumber.Count >= 15) {
            if (enemySpawner != null) enemySpawner.SetActive (false);
            enemyPopulationText.color = Color.red;
        } else {
            if (enemySpawner != null) enemySpawner.SetActive (true);
            enemyPopulationText.color = Color.white;
        }

        if (PlayerPrefs.GetString ("LevelLoader") == "Hero1_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero2_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero3_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero4_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero5_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero6_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero7_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero8_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero9_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero10_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero11_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero12_2" || PlayerPrefs.GetString ("LevelLoader") == "Hero13") {
            populationSpawnCD -= Time.deltaTime;
            // Drawn fresh each frame as 12, 13 or 14. With 13 soldiers, the wave fires only on
            // frames where 12 is drawn, once the cooldown has run out.
            int threshold = Random.Range (12, 15);
            if (populationSpawnCD <= 0 && armyTotalNumber.Count > threshold) {
                // Resets to 30 to 44 seconds, and only when a wave was actually forced.
                populationSpawnCD = Random.Range (30, 45);
                enemySpawner.GetComponent<WaveSpawner> ().wave_countdown = 0;
            }
        }

    }
}

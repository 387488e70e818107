/*
 * Enemy spawner that counts down time_between_waves, spawns a randomly chosen wave at five fixed
 * points, waits about a second and counts down again. Update drives the states: COUNTING leads
 * through SpawnWave to WAITING, and WaveCompleted returns to COUNTING and picks the next wave.
 * Setting the GameOver preference to 1 deactivates the spawner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaveSpawner : MonoBehaviour {
    public enum SpawnState
    {
        SPAWNING, WAITING, COUNTING
    };

    [System.Serializable]
    public class Wave
    {
        public string name;
        public Transform enemy_one;
        public Transform enemy_two;
        public Transform enemy_three;
        public Transform enemy_four;
        public Transform enemy_five;
        public int count;
        public float rate;
    };

    public Transform[] homeArmyInstPoint;
    /// <summary>
    /// Must hold at least one wave, since Random.Range(0, waves.Length) returns an index from 0 to
    /// Length - 1 that is used to index this array.
    /// </summary>
    public Wave[] waves;
    private int next_wave;
    public Transform[] spawn_points;

    public float time_between_waves = 5f;
    public float wave_countdown;
    private float search_countdown = 1f;
    private SpawnState state = SpawnState.COUNTING;

    // Use this for initialization
    void Start () {
        if(spawn_points.Length == 0)
        {
            Debug.LogError("No Spwan Points");
        }
        wave_countdown = time_between_waves;
        next_wave = Random.Range(0, waves.Length);
	}
	
	// Update is called once per frame
	void Update () {
        if (PlayerPrefs.GetInt("GameOver") == 1)
        {
            // Deactivating stops this object's later Updates and its running coroutines, but the
            // rest of this Update call still runs.
            this.gameObject.SetActive(false);
        }
        if (state == SpawnState.WAITING)
        {
            // EnemyIsAlive counts no enemies: it returns true until search_countdown, which starts
            // at 1, reaches 0, so each WAITING phase lasts about one second.
            if(!EnemyIsAlive())
            {
                WaveCompleted();
                return;
            }
            else
            {
                return;
            }
        }
        
        if(wave_countdown <= 0)
        {
            if(state != SpawnState.SPAWNING)
            {
                // SpawnWave runs to its yield break within this call, so the state is already
                // WAITING before the next frame.
                StartCoroutine(SpawnWave(waves[next_wave]));
            }
        }

        else
        {
            wave_countdown -= Time.deltaTime;
        }
        
	}

    void WaveCompleted()
    {
        state = SpawnState.COUNTING;
        wave_countdown = time_between_waves;

        next_wave = Random.Range(0, waves.Length);
    }

    bool EnemyIsAlive()
    {
        search_countdown -= Time.deltaTime;
        if(search_countdown <= 0f)
        {
            search_countdown = 1f;
            return false;
        }
        else
        {
            return true;
        }
    }

    IEnumerator SpawnWave(Wave _wave)
    {
        state = SpawnState.SPAWNING;
        // SpawnEnemy is started but not awaited, so WAITING begins while enemies are still
        // appearing.
        StartCoroutine(SpawnEnemy(_wave));

        state = SpawnState.WAITING;
        yield break;
    }

    IEnumerator SpawnEnemy(Wave wave)
    {
        // Uses homeArmyInstPoint indices 0 to 4: enemy_one at 0, then enemies two and three at 1
        // and 2 after 0.5 s, then four and five at 3 and 4 after another 0.5 s.
        for (int i = 0; i < 3; i++)
        {
            if (i == 0)
            {
                Instantiate(wave.enemy_one, homeArmyInstPoint[i].position, homeArmyInstPoint[i].rotation);
                yield return new WaitForSeconds(0.5f);
            }
            else if (i == 1)
            {
                Instantiate(wave.enemy_two, homeArmyInstPoint[i].position, homeArmyInstPoint[i].rotation);
                Instantiate(wave.enemy_three, homeArmyInstPoint[i + 1].position, homeArmyInstPoint[i + 1].rotation);
                yield return new WaitForSeconds(0.5f);
            }
            else if (i == 2)
            {
                Instantiate(wave.enemy_four, homeArmyInstPoint[i + 1].position, homeArmyInstPoint[i + 1].rotation);
                Instantiate(wave.enemy_five, homeArmyInstPoint[i + 2].position, homeArmyInstPoint[i + 2].rotation);
                yield return new WaitForSeconds(0.5f);
            }
        }
    }

   

}

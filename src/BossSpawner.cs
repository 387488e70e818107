/*
 * Runs a repeating boss wave cycle as a three-state machine. COUNTING ticks wave_countdown down,
 * then SPAWNING runs the SpawnWave coroutine, which instantiates the wave's enemy at random spawn
 * points. WAITING then polls about once a second for any object tagged Boss. When none is found,
 * WaveCompleted sets a new random 35 to 44 second countdown and moves to the next wave, wrapping
 * to the first. Setting the GameOver key to 1 deactivates the spawner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossSpawner : MonoBehaviour
{
    public Wave[] waves;
    private int next_wave;
    public Transform[] spawn_points;
    public float time_between_waves;
    public float wave_countdown;
    /// <summary>
    /// Counts down between Boss tag searches, so at most one scene search runs per second while
    /// WAITING.
    /// </summary>
    private float search_countdown = 1f;

    private SpawnState state = SpawnState.COUNTING;
    private SpawnController spawnEffect;

    void Start()
    {
        // Both arguments are ints, so the integer overload of Random.Range gives a whole number
        // from 35 to 44 seconds.
        time_between_waves = Random.Range(35, 45);
        wave_countdown = time_between_waves;
        
    }

    void Update()
    {
        if(PlayerPrefs.GetInt("GameOver") == 1){
            gameObject.SetActive(false);
        }

        if(state == SpawnState.WAITING){
            //Check if enemies are dead...
            if(!EnemyIsAlive()){
                //Begin a new round
                WaveCompleted();
                return;
            }
            else{
                return;
            }
        }

        if(wave_countdown <= 0f){
            // wave_countdown stays at or below zero while the coroutine runs, so this check stops
            // a second SpawnWave from starting every frame.
            if(state != SpawnState.SPAWNING){
                StartCoroutine( SpawnWave (waves[next_wave]) );
            }
        }else{
            wave_countdown -= Time.deltaTime;
        }
    }

    void WaveCompleted(){
        state = SpawnState.COUNTING;
        time_between_waves = Random.Range(35, 45);
        wave_countdown = time_between_waves;

        // Wraps around: with 3 waves, next_wave 2 gives 3 > 2, so it returns to 0.
        if(next_wave + 1 > waves.Length - 1){
            next_wave = 0;
        } 
        else{
            next_wave++
            ;
        }
    }

    bool EnemyIsAlive(){
        search_countdown -= Time.deltaTime;
        if(search_countdown <= 0f){
            search_countdown = 1f;
            if(GameObject.FindGameObjectWithTag("Boss") == null){
                return false;
            }
        }
        return true;
    }
    
    IEnumerator SpawnWave(Wave _wave){
        state = SpawnState.SPAWNING;
        //spawn
        for (int i = 0; i < _wave.count; i++)
        {
            SpawnEnemy(_wave.enemy);
            // The spacing is 1/rate seconds, so rate 2 gives 0.5 s between spawns.
            yield return new WaitForSeconds( 1f / _wave.rate);
        }

        state = SpawnState.WAITING;
        yield break;
    }

    void SpawnEnemy(Transform _enemy){
        Transform _sp = spawn_points[Random.Range(0, spawn_points.Length)];
        Instantiate(_enemy, _sp.position, _sp.rotation);
    }

    [System.Serializable]
    public class Wave{
        public string name;
        public Transform enemy;
        public int count;
        public float rate;
    }

    public enum SpawnState{
        SPAWNING,
        WAITING,
        COUNTING
    }
}

/*
 * Spawns item waves on a timer using a COUNTING, SPAWNING, WAITING cycle, but picks each wave at
 * random and ends WAITING by time alone. EnemyIsAlive here reports false about once per second
 * without searching for anything. The first wave fires 2 seconds after Start, and later gaps are a
 * random 5 to 14 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ItemSpawn : MonoBehaviour
{
    public Wave[] waves;
    private int next_wave;
    public Transform[] spawn_points;
    public float time_between_waves = 2f;
    public float wave_countdown;
    private float search_countdown = 1f;

    private SpawnState state = SpawnState.COUNTING;

    void Start()
    {
        wave_countdown = time_between_waves;
        // waves must be non-empty: with zero entries Random.Range returns 0 and the later waves[0]
        // lookup throws.
        next_wave = Random.Range(0, waves.Length);
    }

    void Update()
    {
        if(PlayerPrefs.GetInt("GameOver") == 1){
            gameObject.SetActive(false);
        }

        if(state == SpawnState.WAITING){
            //Check if the wait is over...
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
            if(state != SpawnState.SPAWNING){
                StartCoroutine( SpawnWave (waves[next_wave]) );
            }
        }else{
            wave_countdown -= Time.deltaTime;
        }
    }

    void WaveCompleted(){
        state = SpawnState.COUNTING;
        // The integer Random.Range gives a whole number gap from 5 to 14 seconds.
        time_between_waves = Random.Range(5, 15);
        wave_countdown = time_between_waves;

        // Each wave is picked independently, so the same wave can repeat.
        next_wave = Random.Range(0, waves.Length);
        
    }

    bool EnemyIsAlive(){
        search_countdown -= Time.deltaTime;
        if(search_countdown <= 0f){
            search_countdown = 1f;
            // This is only a timer, so WAITING lasts about one second after each wave finishes
            // spawning.
            return false;
        }
        return true;
    }
    
    IEnumerator SpawnWave(Wave _wave){
        state = SpawnState.SPAWNING;
        //spawn
        for (int i = 0; i < _wave.count; i++)
        {
            SpawnEnemy(_wave.enemy);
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

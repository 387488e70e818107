/*
 * Enemy-side economy: income accrues every 5 seconds, and each time the spawn timer expires a roll
 * picks a cheap wave, an expensive wave or a free pass. Buying a wave or passing advances the
 * round.
 */
using System;
using UnityEngine;

public class EnemyHeroSpawnEnemy : MonoBehaviour {
	public GameObject[] enemies;
	public Transform[] enemySpawnPoints;
	public float enemySpawnTime;
	private bool enemySpawnReady;
	public int enemyMoney ;
	private float enemyMoneyTime;
	private int enemySpawnRound;
	public int randomSpawnNum;

	void Start () {
		enemyMoney = 0;
		enemySpawnReady = false;
		enemySpawnRound = 0;
	}

	void Update () {
		enemyMoneyTime += Time.deltaTime;
		if (enemyMoneyTime > 5f) {
			enemyMoneyTime = 0f;
			// Income is 5 per round every 5 seconds, so at round 0 nothing is earned until a
			// purchase or the third roll advances the round.
			enemyMoney += 5*enemySpawnRound;
		}
		enemySpawnTime -= Time.deltaTime;
		if (enemySpawnTime <= 0.0f) {
			enemySpawnReady = true;
			randomSpawnNum = UnityEngine.Random.Range (0, 3);
		}

		if (enemySpawnReady) {
			enemySpawnReady = false;
			if (randomSpawnNum == 0) {
				int enemyIndex = UnityEngine.Random.Range (0, 3);
				int enemiesIndex = UnityEngine.Random.Range (3, 5);
				// Cheap waves use index 0–2, cost 200, 250 or 300, and spawn 3 or 4 units, so at
				// least four spawn points are needed. The next roll waits 5–7 seconds even when
				// the wave is unaffordable.
				int moneyCost = 200 + 50 * enemyIndex;
				float time = 5 + enemyIndex; 
				SetEnemySpanwTime (time);
				if (moneyCost <= enemyMoney) {	
					enemyMoney -= moneyCost;
					enemySpawnRound++;
					for (int t = 0; t < enemiesIndex; t++) {
						Instantiate (enemies [enemyIndex], enemySpawnPoints [t].position, enemySpawnPoints [t].rotation);
					}
				}
			} else if(randomSpawnNum == 1) {
				// 3~15
				int enemyIndex = UnityEngine.Random.Range (3, 16);
				int enemiesIndex = UnityEngine.Random.Range (1, 3);
				int moneyCost = 200 + 50 * enemyIndex;
				float time = 5 + enemyIndex; 
				SetEnemySpanwTime (time);

				// The 8–20 second wait is set from the raw index. Indices 3, 4 and 5 cost 350, 400
				// and 450, and any higher index buys index 5 for 500.
				if (enemyIndex > 5) {
					moneyCost = 500;
					enemyIndex = 5;
				}
				if (moneyCost <= enemyMoney) {						
					enemyMoney -= moneyCost;
					enemySpawnRound++;
					for (int t = 0; t < enemiesIndex; t++) {
						Instantiate (enemies [enemyIndex], enemySpawnPoints [t].position, enemySpawnPoints [t].rotation);
					}
				}
			} else {
				SetEnemySpanwTime (5.0f);
				enemySpawnRound ++;
			}
		}
		//設限
		if(enemySpawnRound > 10){
			enemySpawnRound = 5;
			enemyMoney += 500;
		}
	}

	void SetEnemySpanwTime(float time){
		enemySpawnTime = time;
	}
}

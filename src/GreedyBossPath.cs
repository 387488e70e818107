/*
 * Enables GreedyBossFire only while the player is within 7 units on x and BossHealth is not
 * frozen. The player is found once in Start. Each of the first five collisions with an object
 * named "NormalEnemy(Clone)" deals it 1000 damage and adds 100 to the boss's currentHealth and 20
 * to its HurtPlayer damage.
 */
using UnityEngine;

public class GreedyBossPath : MonoBehaviour {

    private GameObject player;
    private int increaseAbility;

    private void Start() {
        player = GameObject.FindGameObjectWithTag("Player");
        increaseAbility = 0;
    }
    private void Update() {
        
        if(Mathf.Abs(transform.position.x - player.transform.position.x) <= 7 && !gameObject.GetComponent<BossHealth>().frozenIsActive) {
            gameObject.GetComponent<GreedyBossFire>().enabled = true;
        }
        else {
            gameObject.GetComponent<GreedyBossFire>().enabled = false;
        }
    }
    
    private void OnCollisionEnter2D(Collision2D other) {
        if(other.gameObject.name == "NormalEnemy(Clone)" && increaseAbility < 5) {
            increaseAbility += 1;
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(1000f);
            gameObject.GetComponent<BossHealth>().currentHealth += 100f;
            gameObject.GetComponent<HurtPlayer>().damageToGive += 20f;
        }
    }
}

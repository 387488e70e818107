/*
 * Drives one bonus-stage enemy that turns toward the object tagged Player and pushes itself at it
 * on every physics step. Contact with the player deals hurtValue through
 * HiddenScenePlayerController.TakeDamage. Contact with a bullet, or health reaching zero, removes
 * the enemy. Every death path goes through PlayExplosion, which counts the kill in the DeadEnemy
 * preference, spawns the effect and adds scoring to the player's score before the object is
 * destroyed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HiddenSceneEnemy : MonoBehaviour
{
   
    public float health;
    public float currentHealth;
    public GameObject EnemyDesWhiteStar;
    public float hurtValue;
    private float tempHurtValue;
    public List<GameObject> baseObject = new List<GameObject>();
    public GameObject enemyAttack;
    public float enemyToObjectDistance;
    public int scoring;
    GameObject player;

     public bool enemyItemDropProbability;
    public GameObject[] dropItems;

    public GameObject attackingEffect;
    public float  attackingDelayTime;
    private bool attackIsActive;

    private Vector2 player_direction;
    private float xdif;
    private float ydif;

    public float speed;
    public float rotationSpeed;
    public Vector3 vectorToTarget;

    private bool slowIsActive;
    private string lastHit;
    public GameObject zombie;

    public bool slowDownIsActive;
    private float tempSpeed;
    private bool slowed;

    public bool frozenIsActive;
    private bool freezed;

    public bool toxicIsActive;
    public GameObject frozenSprite;
    public GameObject toxicEffect;

    SpawnController spawnEffect;
    public GameObject armyOrigin;

    public bool enemy4HPEffectIsActive;
    public GameObject enemy4HPEffect;

    MonetarySystemController moneyToSystem;
    public int moneyRewards;

    /// <summary>
    /// Static, so one value is shared by every instance. Each enemy adds one in Start, and nothing
    /// here lowers it.
    /// </summary>
    private static int enemyNum;

    
    void Start()
    {
        currentHealth = health;
        player = GameObject.FindGameObjectWithTag("Player");
        slowDownIsActive = false;
        tempSpeed = speed;
        slowed = false;
        freezed = false;
        slowIsActive = false;
        frozenIsActive = false;
        toxicIsActive = false;
        enemyNum += 1;
    }

    void Update()
    {
        
        // The one death path: damage applied through HurtEnemy and a touch by the player or a
        // bullet all end here, so a kill counts once.
        if(currentHealth <= 0)
        {
            PlayExplosion();
            Object.Destroy(this.gameObject);
        }

       
       
    }

    void FixedUpdate()
    {

 
        //Target
        if(player != null)
        {
            xdif = player.transform.position.x - transform.position.x;
            ydif = player.transform.position.y - transform.position.y;
            player_direction = new Vector2(xdif, ydif);
            // A player straight above gives Atan2 of a positive y over a zero x, so 90 degrees. A
            // player straight to the left gives 180.
            float angle = Mathf.Atan2(ydif, xdif) * Mathf.Rad2Deg;
            Quaternion rotation = Quaternion.AngleAxis(angle, Vector3.forward);
            // Eases toward the facing angle instead of snapping. With rotationSpeed 5 and a 0.02 s
            // physics step, each step covers 10% of the remaining angle.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, rotationSpeed * Time.deltaTime);
            // Normalizing keeps the push the same size at any distance, so speed sets the force's
            // magnitude rather than a pull that grows with distance.
            GetComponent<Rigidbody2D>().AddForce(player_direction.normalized * speed); // enemy can move

        }

        
    }

    public void HurtEnemy(float damage)
    {
        currentHealth -= damage;
    }

    void PlayExplosion()
    {
        // Player preferences persist, so this count keeps accumulating across every enemy death.
        PlayerPrefs.SetInt("DeadEnemy",PlayerPrefs.GetInt("DeadEnemy")+1);

        GameObject newExplode = Instantiate(EnemyDesWhiteStar) as GameObject;
        newExplode.transform.position = transform.position;

        // The score bonus is skipped when the player reference is missing or destroyed.
        if(player!= null){
        player.GetComponent<HiddenScenePlayerController>().score+= scoring;
        }
        
    }

   void OnCollisionEnter2D( Collision2D other)
    {

    if(other.gameObject.tag == "Player")
    {
    other.gameObject.GetComponent<HiddenScenePlayerController>().TakeDamage(hurtValue);
     currentHealth = 0;
     }else if(other.gameObject.tag == "bullet"){
     currentHealth = 0;
    }
        
        
    } 

 


  
}

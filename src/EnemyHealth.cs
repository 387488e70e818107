using Pathfinding;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// Enemy state and behaviour: health, movement toward the nearest seen target (or the ShadowNinja
/// clone, or the House), slow/freeze/poison item effects, and the death rewards of money, score,
/// drops and spawns.
/// </summary>
public class EnemyHealth : MonoBehaviour
{
    public float health;
    public float currentHealth;

    public GameObject EnemyDesWhiteStar;

    //Variable that takes the hurt value
    public float hurtValue;
    /// <summary>
    /// Not read or written anywhere in this class.
    /// </summary>
    private float tempHurtValue;

    //Variable that takes the attack of the enemy
    public GameObject enemyAttack;

    //Variable that takes the distance between the enemy and the object
    public float enemyToObjectDistance;

    public int scoring;

    //Variable that takes the player object in order to access it
    private GameObject player;
    public bool enemyItemDropProbability;
    public GameObject[] dropItems;

    //Variable that takes the attacking effect the enemy
    public GameObject attackingEffect;

    //Variable for attack delay time
    public float attackingDelayTime;

    //Variable to check if the attack is active
    bool attackIsActive;

    //Vector that takes the player direction
    Vector2 player_direction;

    //Variables needed to access the Position of the player on X-axis and Y-axis.
    float xdif;
    float ydif;

    //Variable that takes the movement speed of the enemy
    public float speed;

    //Variable that takes the rotation speed of the enemy
    public float rotationSpeed;

    //Variable that takes the point of the target
    public Vector3 vectorToTarget;

    //Variable to check if an attack item has been activated
    bool slowIsActive;
    /// <summary>
    /// Set on every collision; it holds "bullet", "Army9SpawnBullet" or "NotBullet", and stays null
    /// until the first collision.
    /// </summary>
    string lastHit;

    public GameObject zombie;

    //Variable to activate the slow down item
    public bool slowDownIsActive;

    //Variable that takes the starting speed value of the enemy
    float tempSpeed;

    //Variable that takes the information of enemy speed
    bool slowed;

    //Variable to activate the frozen item
    public bool frozenIsActive;

    //Variable that takes the information of enemy speed
    bool freezed;
    //Variable to activate the toxic item
    public bool toxicIsActive;
    private Coroutine detoxicRoutine;

    //Variable that takes the Frozen sprite
    public GameObject frozenSprite;

    //Variable that takes the toxic effect sprite
    public GameObject toxicEffect;

    //Variable that takes the spawn controller object
    SpawnController spawnEffect;

    //This variable has been defined in order for the enemy to seek the base if it does not see any unprotected place in the enemy's sight.
    public GameObject armyOrigin;

    /// <summary>
    /// Targets the enemy currently sees, filled by ObjectDetected and emptied by ObjectEliminated.
    /// Index 0 is the one chased.
    /// </summary>
    public List<GameObject> baseObject = new List<GameObject>();


    //Variable to check if the enemy is in the triggerzone of Enemy4AddHP.cs
    public bool enemy4HPEffectIsActive;

    //Variable that takes the 25 percent more hp effect of the Enemy4
    public GameObject enemy4HPEffect;

    MonetarySystemController moneyToSystem;
    //Variable that takes the money that the enemy gives when destroyed
    public int moneyRewards;

    /// <summary>
    /// Shared by every enemy and never reset, so each spawn gets a higher sorting order than the
    /// ones before it.
    /// </summary>
    static int enemyNum = 0;


    void Start()
    {
        // Start throws if no object named "SpawnController" exists or it lacks the component.
        spawnEffect = GameObject.Find("SpawnController").GetComponent<SpawnController>();
        
        //Arranges the variable currentHealth according to the value of the variable health.
        currentHealth = health;
        //Call object in order to have access to the player
        player = GameObject.FindGameObjectWithTag("Player");

        //Enemy According to the state of the Slow items to hit
        slowDownIsActive = false;
        // The base speed that slow and freeze restore. It is captured here, so any later change to
        // speed before a slow gets lost when the slow ends.
        tempSpeed = speed;
        slowed = false; 
        freezed = false;
        slowIsActive = false;
        frozenIsActive = false;
        toxicIsActive = false;

        // enemy4HPEffect, toxicEffect and frozenSprite must be assigned, or Start throws.
        enemy4HPEffect.SetActive(false);

        moneyToSystem = GameObject.Find("MonetarySystemController").GetComponent<MonetarySystemController>();

        enemyNum = enemyNum + 1;
        // Offsets the sprite order by the running count, so the fifth enemy spawned draws 5 layers
        // above its prefab order.
        gameObject.GetComponentInChildren<SpriteRenderer>().sortingOrder = gameObject.GetComponentInChildren<SpriteRenderer>().sortingOrder + enemyNum;
        toxicEffect.SetActive(false);
        frozenSprite.SetActive(false);
    }

    void Update()
    {
        //Updates the pathfinding graph in the area covered by the enemy's collider.
        var BC = GetComponent<Collider2D>().bounds;
        // Stretches the bounds far along Z so the graph update catches nodes at any depth in the
        // 2D scene.
        BC.Expand(Vector3.forward * 1000);
        var guo = new GraphUpdateObject(BC);
        // Rescans the graph around this enemy every frame, so other agents path around it.
        AstarPath.active.UpdateGraphs(guo);

        //When the enemy's health drops to zero or less
        if (currentHealth <= 0)
        {
            //Call the function that plays the death sound and the object is destroyed.
            PlayExplosion();
            //The object to which the script is attached is destroyed
            Destroy(gameObject);
            // Runs after Destroy, which is fine because Destroy only takes effect at the end of
            // the frame.
            PlayerPrefs.SetInt("DeadEnemy", PlayerPrefs.GetInt("DeadEnemy") + 1);
            //Write a string value in the system according to the destroyed object to create a new object linked to this object for the characters with the first skill.
            if (player != null)
            {
                // A bullet kill by the active character with Wing value 8 gives a 20% chance to
                // spawn a zombie where this enemy died.
                if (lastHit == "bullet" && player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Wing") == 8 || (lastHit == "bullet" && player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Wing") == 8) || (lastHit == "bullet" && player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Wing") == 8))
                {
                    //Random clone creation probability between 0 and 1 with an 20% probability.
                    if (UnityEngine.Random.value <= 0.2)
                    {
                        //Create a new object there the last destroyed object was.
                        Instantiate(zombie, this.gameObject.transform.position, this.gameObject.transform.rotation);
                    }

                }
            }

            //If the object is destroyed when it is last hit
            if (lastHit == "Army9SpawnBullet" && UnityEngine.Random.value <= 0.8)
            {
                //Create a new object there the last destroyed object was.
                Instantiate(armyOrigin, this.gameObject.transform.position, this.gameObject.transform.rotation);

            }
        }
    }


    //All movement codes are in the FixedUpdate section.
    void FixedUpdate()
    {
        // A frozen enemy skips all targeting and movement, but the status-effect code below still
        // runs.
        if (!frozenIsActive)
        {
            // A ShadowNinja clone in the scene overrides every other target.
            if (GameObject.Find("ShadowNinja(Clone)") == null)
            {
                //Use GameObject called Player
                player = GameObject.FindGameObjectWithTag("Player");

                //Use a GameObject called House
                GameObject house = GameObject.FindGameObjectWithTag("House");

                //If you have not died once
                if (PlayerPrefs.GetInt("GameOver") == 0)
                {
                    //If the object to which the script hooks has an Enemy_Fire script
                    if (GetComponent<Enemy_Fire>() != null)
                    {
                        //Prevent two conditions from happening at the same time
                        GetComponent<Enemy_Fire>().enabled = false;
                    }
                    //When the baseObject list, which holds the player, house, shadowninjaclone objects and points that the enemy visually sees, becomes null, it clears the list.
                    baseObject.RemoveAll(item => item == null);
                    //If the baseObject list is not cleared
                    if (baseObject.Any())
                    {
                        //Nulls were just cleared, so the list is sorted whenever it has entries
                        if(baseObject[0] != null)
                        {
                            //Save the lists in order of distance from the closest object to the farthest object at an index.
                            baseObject.Sort((x, y) => Vector3.Distance(transform.position, x.transform.position).CompareTo(Vector3.Distance(transform.position, y.transform.position)));
                        }
                        
                        
                        // An inactive player at the front of the list gets dropped. Only one entry
                        // is removed per physics step.
                        if (baseObject[0].CompareTag("Player") && baseObject[0].GetComponent<PlayerController>().isActiveAndEnabled == false)
                        {
                            //Delete the first index of the baseObject list
                            baseObject.RemoveAt(0);
                        }

                        //If the object to which the script attaches has traces of the Enemy16Suicide.cs script or the Enemy15SlowDown.cs script
                        if (gameObject.name == "Enemy16Suicide(Clone)" || gameObject.name == "Enemy15SlowDown(Clone)")
                        {
                            //If the first index in the baseObject list has an object
                            if (baseObject.Any())
                            {
                                //The first index in the baseObject list sets the vectorToTargetus variable to the point where each object is located and the points that the enemy sees visually. 
                                vectorToTarget = baseObject[0].transform.position - transform.position;

                                //Calculates the arc tangent of the two variables given.
                                float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                                // Rotates about Z so the sprite's +X axis points at the target. A
                                // target 45° up-right gives angle = 45.
                                Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                                //changes the rotation according to the target of the enemy.
                                transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * rotationSpeed);
                                //adds force to the enemy's rigidbody with a movement vector.
                                GetComponent<Rigidbody2D>().AddForce(vectorToTarget.normalized * speed);
                            }
                        }
                        else if (baseObject.Any())
                        {
                            //if distance between two points is greater than enemyToObjeDistance variable.
                            if (Vector3.Distance(transform.position, baseObject[0].transform.position) > enemyToObjectDistance)
                            {
                                //The first index in the baseObject list sets the vectorToTargetus variable to the point where each object is located and the points that the enemy sees visually. 
                                vectorToTarget = baseObject[0].transform.position - transform.position;

                                //Calculates the arc tangent of the two variables given.
                                float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                                // Out of range: turn toward the target and push toward it.
                                Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                                //changes the rotation according to the target of the enemy.
                                transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * rotationSpeed);
                                //adds force to the enemy's rigidbody with a movement vector.
                                GetComponent<Rigidbody2D>().AddForce(vectorToTarget.normalized * speed);
                            }
                            //And if the distance between two points is smaller than the value in the enemyToObjectDistance variable.
                            else if (Vector3.Distance(transform.position, baseObject[0].transform.position) <= enemyToObjectDistance)
                            {
                                //Play the Enemy_Fire.cs script on the object to which the script is attached.
                                GetComponent<Enemy_Fire>().enabled = true;
                                //The first index in the baseObject list sets the vectorToTargetus variable to the point where each object is located and the points that the enemy sees visually. 
                                vectorToTarget = baseObject[0].transform.position - transform.position;

                                //Calculates the arc tangent of the two variables given.
                                float angle = Mathf.Atan2(vectorToTarget.y, vectorToTarget.x) * Mathf.Rad2Deg;
                                // In range: stop pushing, turn, and let Enemy_Fire shoot. This
                                // throws if the enemy has no Enemy_Fire.
                                Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                                //changes the rotation according to the target of the enemy.
                                transform.rotation = Quaternion.Slerp(transform.rotation, q, Time.deltaTime * rotationSpeed);
                            }
                        }
                    }
                    else
                    {
                        //Set the xdif variable to the distance between the two points on the House object's X axis.
                        xdif = house.transform.position.x - transform.position.x;
                        //Set the ydif variable to the distance between the two points on the Y axis of the House object.
                        ydif = house.transform.position.y - transform.position.y;
                        //Set the houseDirection vector from the values of the xdif and ydif variables.
                        Vector2 houseDirection = new Vector2(xdif, ydif);

                        //Calculates the arc tangent of the two variables given.
                        float angle = Mathf.Atan2(ydif, xdif) * Mathf.Rad2Deg;
                        // With nothing seen, the enemy heads for the House. This throws if no
                        // object is tagged House.
                        Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                        //rotate towards the house.
                        transform.rotation = Quaternion.Slerp(transform.rotation, q, rotationSpeed * Time.deltaTime);

                        //move towards the house
                        GetComponent<Rigidbody2D>().AddForce(houseDirection.normalized * speed);
                    }
                }
            }
            else
            {
                //If the ShadowNinja(Clone) character with Hide skill in the game system
                //Set the xdif variable to the distance between the two points on the x axis of the player and the ShadowNinja(Clone) object.
                xdif = GameObject.Find("ShadowNinja(Clone)").transform.position.x - transform.position.x;
                //Set the xdif variable to the distance between the two points on the y axis of the player and the ShadowNinja(Clone) object.
                ydif = GameObject.Find("ShadowNinja(Clone)").transform.position.y - transform.position.y;
                //Set the player_direction variable to sum the values of the xdif and ydif variables.
                player_direction = new Vector2(xdif, ydif);

                //Calculates the arc tangent of the two variables given.
                float angle = Mathf.Atan2(ydif, xdif) * Mathf.Rad2Deg;
                // This branch turns with Lerp, while the others use Slerp.
                Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
                //rotate towards the player
                transform.rotation = Quaternion.Lerp(transform.rotation, q, rotationSpeed * Time.deltaTime);

                //move towards the player
                GetComponent<Rigidbody2D>().AddForce(player_direction.normalized * speed);
            }

        }

        //If the enemy is not currently slowed and an attack item called SlowDown is used
        if (slowDownIsActive && slowed == false && !frozenIsActive)
        {
            //The enemy's speed is reduced by half
            speed *= 0.5f;
            //Set the value of the slowed variable to true so that the value of the slowed variable is not changed endlessly.
            slowed = true;
        }
        else if (!slowDownIsActive && slowed && !frozenIsActive)
        {
            //Set the speed variable to the value of the tempSpeed variable.
            speed = tempSpeed;
            //Set the value of the slowed variable to false so that the value of the slowed variable is not changed endlessly again.
            slowed = false;
        }

        //If the enemy is not in the frozen state and the Frozen item is used
        if (frozenIsActive && freezed == false)
        {
            //Set speed to zero to freeze the enemy
            speed = 0;
            //Set the value of the freezed variable to true so that the value of the freezed variable does not change endlessly.
            freezed = true;
            //Set the animation speed of the enemy to 0 with the Animator object embedded in the children of the gameObject
            gameObject.GetComponentInChildren<Animator>().speed = 0;
            //Activates the sprite associated with the player (usually an ice sprite)
            frozenSprite.SetActive(true);
            // Stops spinning from collisions while frozen. DefrostProcedure clears frozenIsActive
            // after 3 seconds.
            gameObject.GetComponent<Rigidbody2D>().freezeRotation = true;
            StartCoroutine(DefrostProcedure());
               
        }
        
        else if(frozenIsActive == false && freezed == true)
        {
            //Set the speed variable to the value of the tempSpeed variable, halved while a slow is still active.
            speed = slowed ? tempSpeed * 0.5f : tempSpeed;
            //Set the value of the freezed variable to false so that the value of the freezed variable does not change endlessly.
            freezed = false;
            //Reset the animation speed.
            gameObject.GetComponentInChildren<Animator>().speed = 1;
            //To deactivate the sprite attached to the child object.
            gameObject.GetComponent<Rigidbody2D>().freezeRotation = false;
            frozenSprite.SetActive(false);
        }
        
        //If the enemy is in the toxic state due to the Toxic item being used.
        if (toxicIsActive == true)
        {
            //Activate the toxic effect
            toxicEffect.SetActive(true);
            //If the game is paused
            if (PlayerPrefs.GetInt("GameIsPaused") == 1)
            {
                // Returning here also skips nothing after it, because the toxic block is last.
                return;
            }
            else
            {
                
                    // Drains 0.5 HP per physics step; at the default 50 Hz that is 25 HP per
                    // second.
                    currentHealth -= 0.5f;
                // One 7-second Detoxic coroutine runs per poison and ends it.
                if (detoxicRoutine == null)
                {
                    detoxicRoutine = StartCoroutine(Detoxic());
                }
            }
            
        }
        
    }
    //Method used to do damage to enemy
    public void HurtEnemy(float damage)
    {
        //calculates the damage.
        currentHealth -= damage;
    }

    //Method that destroys the enemy if its health drops to zero, plays the death sound and creates a random item
    public void PlayExplosion()
    {
        //If the player target is non-empty

        if(player != null)
        {
            // Money is only awarded while a Player object exists.
            moneyToSystem.money += moneyRewards;
            //If one of the playable characters is the 5th character and equips the Wing skill
            if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 3 && PlayerPrefs.GetInt("Wing") != 7) || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 3 && PlayerPrefs.GetInt("CH2Wing") != 7) || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 3 && PlayerPrefs.GetInt("CH3Wing") != 7))
            {
                //if variable is true
                if (enemyItemDropProbability == true)
                {
                    //Between 0 and 1, a temporary probability variable is given
                    float temp = UnityEngine.Random.value; 
                    //the item falls if the temp variable is less than 0.1
                    if (temp <= 0.1)
                    {
                        //A random value is given between the number 0 and the length of the dropItems list minus 1
                        int itemId = UnityEngine.Random.Range(0, dropItems.Length);
                        GameObject drop = Instantiate(dropItems[itemId]) as GameObject;
                        drop.transform.position = this.transform.position;
                    }
                }
            }
            //Most preferable state for the player
            else if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 3 && PlayerPrefs.GetInt("Wing") == 7) || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 3 && PlayerPrefs.GetInt("CH2Wing") == 7) || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 3 && PlayerPrefs.GetInt("CH3Wing") == 7))
            {
                //The drop probability is increased by 10 percent because the character's skill has a drop chance already, plus this value increases.
                if (enemyItemDropProbability == true)
                {
                    //Between 0 and 1, a temporary probability variable is given
                    float temp = UnityEngine.Random.value;
                    //the item falls if the temp variable is less than 0.2
                    if (temp <= 0.2)
                    {
                        //A random value is given between the number 0 and the length of the dropItems list minus 1
                        int itemId = UnityEngine.Random.Range(0, dropItems.Length);
                        GameObject drop = Instantiate(dropItems[itemId]) as GameObject;
                        drop.transform.position = this.transform.position;
                    }
                }
            }
            //If the first, second, or third character has the Wing skill.
            else if ((player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Wing") == 7) || (player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Wing") == 7) || (player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Wing") == 7))
            {
                //if variable is true
                if (enemyItemDropProbability == true)
                {
                    //Between 0 and 1, a temporary probability variable is given
                    float temp = UnityEngine.Random.value;
                    //the item falls if the temp variable is less than 0.1
                    if (temp <= 0.1)
                    {
                        //A random value is given between the number 0 and the length of the dropItems list minus 1
                        int itemId = UnityEngine.Random.Range(0, dropItems.Length);
                        GameObject drop = Instantiate(dropItems[itemId]) as GameObject;
                        drop.transform.position = this.transform.position;
                    }
                }
            }
        }
        else
        {
            // With no player, the drop chance is 5%.
            if (enemyItemDropProbability == true)
            {
                //Between 0 and 1, a temporary probability variable is given
                float temp = UnityEngine.Random.value;
                //the item falls if the temp variable is less than 0.05
                if (temp <= 0.05)
                {
                    //A random value is given between the number 0 and the length of the dropItems list minus 1
                    int itemId = UnityEngine.Random.Range(0, dropItems.Length);
                    GameObject drop = Instantiate(dropItems[itemId]) as GameObject;
                    drop.transform.position = this.transform.position;

                }
            }
            
        }
        //The death sound is instantiated.
        GameObject destroy_enemy = Instantiate(EnemyDesWhiteStar) as GameObject;
        // Death effect spawns at the enemy's position regardless of who killed it.
        destroy_enemy.transform.position = this.transform.position;


        // A bullet kill while the active character has Body value 1 heals 1% of that character's
        // starting health, capped at starting health.
        if(player != null)
        {
            //If one of the playable characters is the 2nd character and equips the Battery skill.
            if ((lastHit == "bullet" && player.GetComponent<PlayerController>().players[0].activeSelf == true && PlayerPrefs.GetInt("Body") == 1) || (lastHit == "bullet" && player.GetComponent<PlayerController>().players[1].activeSelf == true && PlayerPrefs.GetInt("CH2Body") == 1) || (lastHit == "bullet" && player.GetComponent<PlayerController>().players[2].activeSelf == true && PlayerPrefs.GetInt("CH3Body") == 1))
            {
                //If the current health value is less than the health value where the character's life is located
                if (player.GetComponent<PlayerController>().currentHealth[player.GetComponent<PlayerController>().currentCharacterNumber] < player.GetComponent<PlayerController>().startingHealth[player.GetComponent<PlayerController>().currentCharacterNumber])
                {
                    //Increase characters yield 1 percent health.
                    player.GetComponent<PlayerController>().currentHealth[player.GetComponent<PlayerController>().currentCharacterNumber] += player.GetComponent<PlayerController>().startingHealth[player.GetComponent<PlayerController>().currentCharacterNumber] * 0.01f;
                }
                //If the health status of the character is greater than the health value of the character
                else if (player.GetComponent<PlayerController>().currentHealth[player.GetComponent<PlayerController>().currentCharacterNumber] >= player.GetComponent<PlayerController>().startingHealth[player.GetComponent<PlayerController>().currentCharacterNumber])
                {
                    //Set the current health value to the health value of the character
                    player.GetComponent<PlayerController>().currentHealth[player.GetComponent<PlayerController>().currentCharacterNumber] = player.GetComponent<PlayerController>().startingHealth[player.GetComponent<PlayerController>().currentCharacterNumber];
                }
            }
        }
       

        //Player gets the score of the destroyed enemy
        if(player != null)
            player.GetComponent<PlayerController>().score = player.GetComponent<PlayerController>().score + scoring;
    }

    //Method to slow down the enemy's travel speed
    public void SlowEnemySpeed()
    {
        // Ignored while a slow is already running, so repeated hits don't extend or stack it.
        // FixedUpdate halves the speed once.
        if(!slowDownIsActive)
        {
            slowDownIsActive = true;
            StartCoroutine(SlowDownFinish());
        }
    }

    /// <summary>
    /// Only resets speed when neither slow nor freeze is active; otherwise FixedUpdate restores it
    /// when they end.
    /// </summary>
    public void NormalEnemySpeed()
    {
        
        
        if (!slowDownIsActive && !frozenIsActive)
        {
            speed = tempSpeed;
            slowIsActive = false;
        }
        else
        {
            slowIsActive = false;
        }

    }

   //This information is important for which material falls.
    private void OnCollisionEnter2D(Collision2D other)
    {
        //Last hit by bullet
        if (other.gameObject.tag == "bullet")
        {
            // Recorded on collision, so the last hit decides the kill rewards in Update.
            lastHit = "bullet";
        }
        //Last hit by Army9SpawnBullet from Army_Fire.cs
        else if (other.gameObject.tag == "Army9SpawnBullet")
        {
            lastHit = "Army9SpawnBullet";
        }
        //Not last hit by bullet
        else
        {
            lastHit = "NotBullet";
        }
        //Import that the object type is House or Base, not a player object that will destroy the object.
        if (other.gameObject.tag == "House" || other.gameObject.tag == "Base")
        {
            // Reaching the House or Base kills the enemy and still pays money, score and drops.
            PlayExplosion();
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Duplicates are allowed; the same object added twice needs two eliminations.
    /// </summary>
    public void ObjectDetected(GameObject enemyObject)
    {
        //Add the object's value seen by the enemy to the list
        baseObject.Add(enemyObject);     
    }
    /// <summary>
    /// List.Remove deletes only the first matching entry.
    /// </summary>
    public void ObjectEliminated(GameObject enemyObject)
    {
        //Delete the object value after the enemy loses sight of the object.
        baseObject.Remove(enemyObject);       
    }

    //Defrost type method
    public void Defrost()
    {

        // Clears frozen state after 3 seconds; FixedUpdate also starts one of these when freezing.
        StartCoroutine(DefrostProcedure());
    }
    
    IEnumerator DefrostProcedure()
    {
        yield return new WaitForSeconds(3);
        frozenIsActive = false;
    }
    IEnumerator Detoxic()
    {
        yield return new WaitForSeconds(7);
        toxicIsActive = false;
        toxicEffect.SetActive(false);
        detoxicRoutine = null;
    }
    /// <summary>
    /// The 6-second timer only starts if the slow is already on when called.
    /// </summary>
    IEnumerator SlowDownFinish()
    {
        //If the slowDownIsActive variable is true
        if (slowDownIsActive)
        {
            //After 6 seconds
            yield return new WaitForSeconds(6);
            //Slows the speed of the enemy which was half of its actual value back to its normal value by the value of the slowDownIsActive variable
            slowDownIsActive = false;
        }
    }
}

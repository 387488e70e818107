/*
 * Moves, dashes, turns and fires the bonus-stage player from ControlFreak2 input, and tracks its
 * health and score. Update turns input into moveVelocity, lets Dashing override it, and then picks
 * either facing or aiming fire. FixedUpdate applies that velocity to the Rigidbody2D, refreshes
 * the health slider and writes the score to the Score preference that the game-over screen reads.
 * Firing only toggles isFiring on the HiddenScenePlayerFire on the same object, which spawns the
 * bullets. Per-character values come from arrays indexed by currentCharacterNumber.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HiddenScenePlayerController : MonoBehaviour
{
    /// <summary>
    /// Index into speed, startingHealth and currentHealth, so it must be within the bounds of all
    /// three arrays.
    /// </summary>
    public int currentCharacterNumber;


    public Rigidbody2D rigidBody;
    public float[] speed;
    public float tempSpeed;
    public Vector2 moveInput;
    public Vector2 moveVelocity;
    public Quaternion rotation = Quaternion.identity;
    private Vector3 prevPos, dir;
    private float angle;
    public HiddenScenePlayerFire theFire;
    public int proteinMagazine;
    public bool firing;

    public GameObject playerGetHitDestroy;

    public Animator playerAnime;
    public int explodeFire = Animator.StringToHash("PlayerExplodeShoot");

    /// <summary>
    /// dash marks an active dash. dashTimer holds the remaining dash time and is set to 0.35 s when
    /// a dash starts.
    /// </summary>
    public bool dash;
    public float dashCoolDown = 5f;  
    public float dashTimer; 
    public GameObject dashParticle;

    private bool aimingShoot;
    private bool dashIsCooling;
    private bool fireIsCooling;
    public float fireCoolDown = 0.5f;

    /// <summary>
    /// Raised by HiddenSceneEnemy kills and copied to the Score preference on every physics step.
    /// </summary>
    public int score;

    private bool slidingActivated;
    private bool slideIsEnded;
    Vector2 vector0to90;
    float tempAngle;
    public VirtualJoystick joystick;

    public bool toxicIsActive;
    public GameObject toxicEffect;
    public GameObject frozenSprite;
    public bool frozenIsActive;
    private bool freezed;

    public float[] startingHealth;               
    public Slider m_Slider;                                         
    public Image m_FillImage; 
    public float[] currentHealth;
    private bool m_Dead;

    private float tempCurrentHealth;

    public Image damageImage;                                       
    private float flashSpeed = 10f;        
    public Color flashColor = new Color(1f, 0f, 0f, 25f / 255f);   
    /// <summary>
    /// Set by TakeDamage and cleared at the end of the next Update. The flash color therefore shows
    /// for one frame and then fades.
    /// </summary>
    private bool damaged;

    


    private void Awake()
    {
        rigidBody = GetComponent<Rigidbody2D>();
        prevPos = transform.position;
        firing = false;
        theFire = GetComponent<HiddenScenePlayerFire>();
        dash = false;
        dashTimer = 0f;
        dashIsCooling = false;
        aimingShoot = false;

        // These preferences are reset to 0 whenever this player is created.
        PlayerPrefs.SetInt("Head",0);
        PlayerPrefs.SetInt("CH2Head",0);
        PlayerPrefs.SetInt("CH3Head",0);
        PlayerPrefs.SetInt("Firearm",0);

    }

    // Update is called once per frame
    void Update()
    {

   

    if(frozenIsActive == false)
    {
    moveInput = new Vector3(ControlFreak2.CF2Input.GetAxis("Horizontal"),  ControlFreak2.CF2Input.GetAxis("Vertical"), 0);
    // For example, speed 4 and full right input give a velocity of (4, 0). While frozen, the
    // previous values stay, and FixedUpdate does not apply them.
    moveVelocity = moveInput * speed[currentCharacterNumber];
    }


     //Damage
    if(damaged)
        {
            damageImage.color = flashColor;
        }
        else
        {
            // Each frame the color moves flashSpeed * deltaTime of the way toward transparent,
            // about 16% at 60 fps.
            damageImage.color = Color.Lerp (damageImage.color, Color.clear, flashSpeed * Time.deltaTime);
        }
        damaged = false;


     // Runs after the normal velocity is set, so an active dash overwrites it for this frame.
     Dashing();
     if(ControlFreak2.CF2Input.GetKeyDown(KeyCode.E) && frozenIsActive == false)
     {
         TriggerDashing();
     }

     AimingMovement();

     //Shoot
     if(frozenIsActive == false){
       

     // Pressing starts continuous fire. The release check below stops it even while frozen.
     if(ControlFreak2.CF2Input.GetMouseButtonDown(0))
     {
     TriggerFire();   
     }


     // Every Animator under the player, including this object's own, is set back to normal speed
     // on each frame the player is not frozen.
     Component[] gunsAnime;
     gunsAnime = GetComponentsInChildren<Animator>();
     foreach(Animator gun in gunsAnime)
     {
         gun.speed = 1;
     }
     

     }
      

     if(ControlFreak2.CF2Input.GetMouseButtonUp(0)){
         theFire.isFiring = false;
     }
          

    }

    void FixedUpdate()
    {
        if(frozenIsActive == false){
        rigidBody.velocity = moveVelocity;
        }
        
        SetHealthUI();

        // The value is written to the preference, not only kept in the field, so
        // HiddenSceneGameOver can read it.
        PlayerPrefs.SetInt("Score",score);
     
    }

    public void PlayerGetHits()
    {
       Instantiate(playerGetHitDestroy,transform.position, transform.rotation);
    }


      public void OnEnable()
    {
        m_Dead = false;

        // Update the health slider's value.
        SetHealthUI();
    }

    public void TakeDamage(float amount)
    {
        // Reduce current health by the amount of damage done.
        damaged = true;
        currentHealth[currentCharacterNumber] -= amount;

        // Change the UI elements appropriately.
        SetHealthUI();
        // If the current health is at or below zero and it has not yet been registered, call OnDeath.
        if (currentHealth[currentCharacterNumber] <= 0f && !m_Dead)
        {
            OnDeath();
        }
    }

     public void SetHealthUI()
    {
        // Set the slider's value appropriately.
        m_Slider.value = currentHealth[currentCharacterNumber];
    }
  

    public void OnDeath()
    {
        // Set the flag so that this function is only called once.
        m_Dead = true;

        // Turn the player off.
        gameObject.SetActive (false);
    }


    public void TriggerFire()
    {
        theFire.isFiring = true;
    }

    /// <summary>
    /// Ignored while a dash is active. With speed 4 and full input, a dash moves at 10 units per
    /// second for about 0.35 s.
    /// </summary>
    public void TriggerDashing()
    {
        if(!dash)
        {
        dashTimer = 0.35f;
        dash = true;
        dashIsCooling = true;
        }
     
    }


    public void Dashing()
    {

        if(dashTimer > 0 && dash && frozenIsActive == false)
        {
            moveInput = new Vector3(ControlFreak2.CF2Input.GetAxis("Horizontal"),  ControlFreak2.CF2Input.GetAxis("Vertical"), 0);
            moveVelocity = moveInput * speed[currentCharacterNumber] * 2.5f;
            dashTimer -= Time.deltaTime;
            dashParticle.SetActive(true);
        }

        // While no dash is running, this branch repeats every frame, restoring normal-speed
        // velocity and keeping the particle off. dashIsCooling only holds it back until the next
        // Dashing call after a trigger.
        if(dashTimer <= 0 && !dashIsCooling && frozenIsActive == false)
        {
            dash = false;
            moveVelocity = moveInput * speed[currentCharacterNumber];
            dashParticle.SetActive(false);
        }

        if(dashIsCooling)
        {
            dashIsCooling = false;
        }
  

    }


    private void AimingMovement()
    {
        if(ControlFreak2.CF2Input.GetKey(KeyCode.H))
        {
            if(frozenIsActive == false)
            {
            // While H is held, the travel direction is still recorded, but the body is not
            // rotated. The player keeps its facing and fires along it.
            if(Mathf.Abs(rigidBody.velocity.x) > 0 || Mathf.Abs(rigidBody.velocity.y) > 0)
            {
                
                if (prevPos != transform.position)
                {
                    dir = (transform.position - prevPos);
                    prevPos = transform.position;
                }

                
            }

            }
            // Started on every frame H is held. The aimingShoot guard makes all but one of these
            // coroutines end at once.
            StartCoroutine(AimingFire());

        }else
        {
        CharacterDirection();
        
        }


       
    }

    private void CharacterDirection()
    {
       
        if(Mathf.Abs(rigidBody.velocity.x) > 0 || Mathf.Abs(rigidBody.velocity.y) > 0)
         {
                
                if (prevPos != transform.position)
                {
                    dir = (transform.position - prevPos);
                    // Faces along the displacement since the last recorded position. Moving
                    // straight up gives Atan2(1, 0), so 90 degrees.
                    angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg; // find angle in degrees
                    transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                    prevPos = transform.position;
                }
         }
    }

     /// <summary>
     /// Fires for 0.1 s and then pauses for 0.1 s, so holding H gives a 0.2 s fire cycle. The first
     /// bullet of each burst comes at once because HiddenScenePlayerFire resets its counter when
     /// firing stops.
     /// </summary>
     IEnumerator AimingFire()
     {
         if(aimingShoot == false)
         {
         aimingShoot = true;
         TriggerFire();
         yield return new WaitForSeconds(0.1f);
         theFire.isFiring = false;
         yield return new WaitForSeconds(0.1f);
         aimingShoot = false;
         } 
      
     }



    
}

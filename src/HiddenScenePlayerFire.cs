/*
 * While isFiring is true, spawns normalBullet at normalFirePoint's position and rotation: one
 * right away, then one every timeBetweenShots seconds.
 */
using UnityEngine;

public class HiddenScenePlayerFire : MonoBehaviour
{
    public bool isFiring;
    private float bulletSpeed;
    public float timeBetweenShots;
    private float shotCounter;

    private bool triggerFire;

    public GameObject normalFirePoint;
    public GameObject normalBullet;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

      if(isFiring)
      {
          
      
       
        shotCounter -= Time.deltaTime;
        if(shotCounter <= 0)
        {
            shotCounter = timeBetweenShots;
            Instantiate(normalBullet,normalFirePoint.transform.position,normalFirePoint.transform.rotation);
        }
        }else
        {
        // Resetting the counter to zero makes the next press fire on its first frame. With 0.2 s
        // spacing, holding for 0.5 s gives shots at about 0, 0.2 and 0.4 s.
        shotCounter = 0f;
        }
        
    }
}

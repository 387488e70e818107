/*
 * Touching this wall as the Player flags the enemy house as destroyed through the EnemyHouse
 * preference.
 */
using UnityEngine;

public class EnemyHouseWall : MonoBehaviour
{
   
     void OnCollisionEnter2D(Collision2D other)
    {
        
       if(other.gameObject.tag == "Player")
        {
            PlayerPrefs.SetInt("EnemyHouse",0);
        }
    } 

    
        


    
}

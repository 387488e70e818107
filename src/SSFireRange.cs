/*
 * Once the Player enters this trigger, it disables itself and spawns fire at its own pose.
 */
using UnityEngine;

public class SSFireRange : MonoBehaviour
{
    public GameObject fire;
    
    void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.CompareTag("Player")){
            gameObject.SetActive(false);
            Instantiate(fire, transform.position, transform.rotation);
        }
    }


}

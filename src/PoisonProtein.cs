/*
 * A pickup the player touches. It takes 20 from the active character's health and plays the item
 * sound. It adds 5 to count and refreshes its text, adds 5 to proteinMagazine, and then removes
 * itself.
 */
using UnityEngine;

public class PoisonProtein : MonoBehaviour
{
   
    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            // currentCharacterNumber selects which slot of the health array is reduced.
            other.gameObject.GetComponent<PlayerController>().currentHealth[other.gameObject.GetComponent<PlayerController>().currentCharacterNumber] -= 20;
            other.gameObject.GetComponent<PlayerController>().itemSound.Play();
            other.gameObject.GetComponent<PlayerController>().count += 5;
            other.gameObject.GetComponent<PlayerController>().SetCountText();
            other.gameObject.GetComponent<PlayerController>().proteinMagazine += 5;
            Destroy(gameObject);
        }
    }
}

/*
 * Sets the House preference to 0 when an Enemy-tagged object collides.
 */
using UnityEngine;

public class HouseWall : MonoBehaviour {
    private void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            PlayerPrefs.SetInt("House", 0);
        }
    }
}

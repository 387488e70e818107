/*
 * Pickup that hides itself and renames the Player-tagged object to LockPlayer when that object
 * touches it; Unlock hides it and renames the object back to Player.
 */
using UnityEngine;

public class SSLockEnemy : MonoBehaviour
{
    public GameObject lock_enemy;
    public int mutation_number;
    private GameObject mutation_player;

	// Use this for initialization
	void Start ()
    {
        // Both fields hold the same Player-tagged object, found once at start; the renaming
        // changes its name but not its tag.
        lock_enemy = GameObject.FindGameObjectWithTag("Player");
        mutation_player = GameObject.FindGameObjectWithTag("Player");
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            this.gameObject.SetActive(false);
            if (lock_enemy.name != "LockPlayer")
            {
                lock_enemy.name = "LockPlayer";
            }
        }
    }

    private void Unlock()
    {
        this.gameObject.SetActive(false);
        lock_enemy.name = "Player";
    }
}

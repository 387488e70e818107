/*
 * Sets the animator's Attacking flag while a Player-tagged collider is inside this object's
 * trigger and clears it when that collider leaves.
 */
using UnityEngine;

public class OriginEnemyAnimation : MonoBehaviour {
    public Animator animator;
    public EnemyHealth enemy;

	// Use this for initialization
	void Start () {
        animator = GetComponent<Animator>();
        enemy = GetComponent<EnemyHealth>();
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            animator.SetBool("Attacking", true);
        }
    }

    /// <summary>
    /// Stay sets the flag again on each step, so it stays on while the player remains inside even
    /// if something else clears it.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            animator.SetBool("Attacking", true);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            animator.SetBool("Attacking", false);
        }
    }
}

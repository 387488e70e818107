/*
 * Destroys the shadow six seconds after Start through Invoke, and stops its Rigidbody2D when it
 * collides with an object tagged Walls or Tile.
 */
using UnityEngine;

public class ShadowNinja : MonoBehaviour
{
    private float speed;
    private Vector3 preTransform;

    private GameObject player;

    // Start is called before the first frame update
    void Start()
    {
        speed = 6f;
        preTransform = GetComponent<Transform>().position;
        Invoke("Active", 6);
    }

    private void Active()
    {
        Destroy(this.gameObject);
    }

    void OnCollisionEnter2D(Collision2D other)
    {
        if(other.gameObject.tag == "Walls" || other.gameObject.tag == "Tile")
        {
            Debug.Log("The ShadowNinja has reached the wall or tile");
            // Multiplying by zero gives a zero velocity vector, which halts the body.
            gameObject.GetComponent<Rigidbody2D>().velocity = transform.right * speed * 0;
        }
    }
}

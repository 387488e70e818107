/*
 * Pushes this enemy's Rigidbody2D toward a protein item each frame, preferring an object tagged
 * BigProtein over one tagged Protein. On touching either, it destroys the item and itself and
 * leaves a poisonProtein in its place.
 */
using UnityEngine;

public class SSEnemyItemChase : MonoBehaviour
{
    Vector3 itemPosition;
    Vector2 itemDirection;

    float xdif;
    float ydif;

    public float speed;
    public GameObject poisonProtein;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        //continuously tracking the item position
        if(GameObject.FindGameObjectWithTag("BigProtein") != null){
            itemPosition = GameObject.FindGameObjectWithTag("BigProtein").transform.position;
        }
        else{
            GameObject protein = GameObject.FindGameObjectWithTag("Protein");
            // With no item in the scene, no force is applied this frame.
            if(protein == null)
                return;
            itemPosition = protein.transform.position;
        }
        xdif = itemPosition.x - transform.position.x;
        ydif = itemPosition.y - transform.position.y;
        // Only the direction matters: it is normalized before AddForce, so the push equals speed
        // each frame whatever the distance.
        itemDirection = new Vector2(xdif, ydif);

        //Scouring-Serpent OnChase state
        GetComponent<Rigidbody2D>().AddForce(itemDirection.normalized * speed);
    }

    void OnTriggerEnter2D(Collider2D other){
        if(other.gameObject.CompareTag("Protein")){
            Destroy(other.gameObject);
            Destroy(gameObject);
            
            Quaternion poisonPtn = new Quaternion(0, 0, 0, 0);

            // Destroy is deferred to the end of the frame, so transform.position still reads this
            // object's spot.
            Instantiate(poisonProtein, transform.position, poisonPtn);
        }
        if(other.gameObject.CompareTag("BigProtein")){
            Destroy(other.gameObject);
            Destroy(gameObject);
            
            Quaternion poisonPtn = new Quaternion(0, 0, 0, 0);

            Instantiate(poisonProtein, transform.position, poisonPtn);
        }
    }
    
}

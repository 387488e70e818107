using UnityEngine;

public class HostEnemy : MonoBehaviour
{
    public GameObject normalEnemy;
    
 
    // Start is called before the first frame update
    void Start()
    {
        
    }

  
    /// <summary>
    /// Swaps this enemy for a normalEnemy at the same position and rotation.
    /// </summary>
    private void DestroyGameObject()
    {

            Instantiate(normalEnemy,transform.position,transform.rotation);
            Destroy(gameObject);

    }
   
}

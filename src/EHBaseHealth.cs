using UnityEngine;

/// <summary>
/// Holds health for a tower group and, once it reaches zero or below, spawns the destroy effect and
/// removes the parent object, so this component must sit on a child.
/// </summary>
public class EHBaseHealth : MonoBehaviour
{
    public float baseHealth;
    public GameObject baseDestroy;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (baseHealth <= 0) //If no health, destroy towers.
        {
            PlayBaseDestroy();
            // Destroys the parent, taking this object with it; the check runs every frame until
            // the destroy takes effect at frame end.
            Destroy(transform.parent.gameObject);
        }
    }

    private void PlayBaseDestroy() //Base destroyed, spawn particle effect.
    {
        Instantiate(baseDestroy, transform.position, transform.rotation);
    }
}

using UnityEngine;

public class DefenseWall : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // The temporary wall removes itself 3 seconds after spawning.
        Destroy(gameObject, 3f);
    }

}

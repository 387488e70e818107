using UnityEngine;

/// <summary>
/// Removes its own object. DestroyGameObject is private with no caller in this class, so it is
/// meant to be called by an animation event.
/// </summary>
public class DestroyAnimation : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
    void DestroyGameObject()
    {
        Destroy(this.gameObject);
    }
}

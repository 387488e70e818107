using UnityEngine;

public class LaserAnime : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        this.gameObject.GetComponent<Animator>().Play("dajiguang6", -1, 0f);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Not called from this script; destroys this object whenever it runs, likely as an animation
    /// event.
    /// </summary>
    private void ObjectActive()
    {
        Destroy(this.gameObject);
    }
}

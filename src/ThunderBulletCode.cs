using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Removes its object 0.3 seconds after it first updates.
/// </summary>
public class ThunderBulletCode : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame, so a new coroutine starts each frame; the first to finish removes the
        // object, which also stops the rest.
        StartCoroutine(DestroyThunder());
    }

    IEnumerator DestroyThunder()
    {
        yield return new WaitForSeconds(0.3f);
        Destroy(this.gameObject);
    }
}

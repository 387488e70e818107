/*
 * Component with empty lifecycle methods and no fields or behaviour.
 */
using UnityEngine;

public class Node : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

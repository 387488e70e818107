/*
 * Scene component with empty Start and Update hooks; it holds no data.
 */
using UnityEngine;

public class Edge : MonoBehaviour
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

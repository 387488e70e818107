/*
 * MonoBehaviour whose Start and Update methods are empty, carrying no state or behaviour.
 */
using UnityEngine;
using UnityEngine.AI;
using Pathfinding;

public class Graph : MonoBehaviour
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

/*
 * Holds inspector arrays of waypoint objects and Link entries plus a Graph field; its lifecycle
 * methods do nothing.
 */
using UnityEngine;

public class WPManager : MonoBehaviour
{

    public GameObject[] waypoints;

    public Link[] links;

    public Graph graph = new Graph();

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

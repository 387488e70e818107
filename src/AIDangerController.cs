/*
 * Holds inspector references to two safety trigger objects; its Start and Update methods do
 * nothing.
 */
using UnityEngine;
using UnityEngine.AI;
using Pathfinding;

public class AIDangerController : MonoBehaviour
{
    public GameObject safetyTriggerGO;
    public GameObject safetyTrigger2GO;


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

}

/*
 * Tracks which base slots are taken. While noSpaceForBase is off, FixedUpdate adds one to count
 * for each occupied flag and raises it once count reaches 4. While it is raised, Update frees
 * every slot whose base object is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class BasePositions : MonoBehaviour {

    [SerializeField]
    public Transform[] basePosition;
    [SerializeField]
    public bool[] baseIsOccupied;
    [SerializeField]
    public GameObject[] baseObjects;
    private int count;

    public bool noSpaceForBase;

    public BaseButtonController baseButtonController;

    void Start()
    {
        noSpaceForBase = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(noSpaceForBase == true)
        {
            for(int i = 0; i < baseObjects.Length; i++)
            {
                // A destroyed GameObject compares equal to null in Unity, so removed bases free
                // their slot. baseObjects must not be longer than baseIsOccupied.
                if(baseObjects[i] == null)
                {
                    baseIsOccupied[i] = false;
                    noSpaceForBase = false;
                    count--;
                }
            }

        }
    }

    private void FixedUpdate()
    {
        
        if(noSpaceForBase == false)
        { 
            count = 0;
            for(int i = 0; i < baseIsOccupied.Length; i++)
            {
                if (baseIsOccupied[i] == true)
                {
                    count++;
                    if (count >= 4)
                        noSpaceForBase = true;
                }

            }
        }
    }
}

/*
 * Tracks which base slots are occupied. On every physics step, FixedUpdate counts the occupied
 * slots afresh and sets noSpaceForBase once four are taken. Update then frees each slot whose base
 * object is gone, decrementing count and clearing the flag.
 */
using UnityEngine;

public class EHBaseLocation : MonoBehaviour {

	public Transform[] basePosition;
	public bool[] baseIsOccupied;
	public GameObject[] baseObjects;
	private int count;
	public bool noSpaceForBase;

	// Use this for initialization
	void Start () {

		noSpaceForBase = false;

	}
	
	// Update is called once per frame
	void Update () {

		// tower destroyed, space is free again
		if (noSpaceForBase)
		{
			for (int i = 0; i < baseObjects.Length; i++)
			{
				// Unity's == treats a destroyed object as null, so a destroyed structure frees its
				// slot here.
				if (baseObjects[i] == null)
				{
					baseIsOccupied[i] = false;
					noSpaceForBase = false;
                    count--;
                }
			}
		}
	}

	void FixedUpdate () {

		if (!noSpaceForBase)
		{
			count = 0;
			for (int i = 0; i < baseIsOccupied.Length; i++)
			{
				if (baseIsOccupied[i])
				{
                    count++;
					if (count >= 4)
					{
						noSpaceForBase = true;
					}

				}
			}
		}
	}
}

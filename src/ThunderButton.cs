/*
 * Places a thunder base in the lowest-indexed free PlayerBases slot, marks the slot taken and
 * destroys this button. A full set of slots leaves the button in place.
 */
using UnityEngine;

public class ThunderButton : MonoBehaviour
{
	private BasePositions basePoint;

	public GameObject thunderBaseObject;

	private void Start()
	{
		basePoint = GameObject.Find("PlayerBases").GetComponent<BasePositions>();
	}

	public void ThunderFireBaseInitiate()
	{
		for (int i = 0; i < basePoint.basePosition.Length; i++)
		{
			// Only one slot is claimed per call because of the break below.
			if (!basePoint.baseIsOccupied[i])
			{
				basePoint.baseIsOccupied[i] = true;
				basePoint.baseObjects[i] = UnityEngine.Object.Instantiate(thunderBaseObject, basePoint.basePosition[i].position, basePoint.basePosition[i].rotation);
				UnityEngine.Object.Destroy(base.gameObject);
				break;
			}
		}
	}
}

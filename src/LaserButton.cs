/*
 * Places a laser base on the first unoccupied slot of the PlayerBases BasePositions, marks that
 * slot taken and removes this button. If every slot is full, the click does nothing and the button
 * stays.
 */
using UnityEngine;

public class LaserButton : MonoBehaviour
{
	private BasePositions basePoint;

	public GameObject laserBaseObject;

	private void Start()
	{
		basePoint = GameObject.Find("PlayerBases").GetComponent<BasePositions>();
	}

	public void LaserFireBaseInitiate()
	{
		for (int i = 0; i < basePoint.basePosition.Length; i++)
		{
			// Slots are scanned in array order, so lower indices fill first, and baseIsOccupied
			// must be at least as long as basePosition.
			if (!basePoint.baseIsOccupied[i])
			{
				basePoint.baseIsOccupied[i] = true;
				basePoint.baseObjects[i] = UnityEngine.Object.Instantiate(laserBaseObject, basePoint.basePosition[i].position, basePoint.basePosition[i].rotation);
				UnityEngine.Object.Destroy(base.gameObject);
				break;
			}
		}
	}
}

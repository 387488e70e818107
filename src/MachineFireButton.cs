/*
 * Puts a machine-fire base on the first free PlayerBases slot, marks that slot occupied and
 * destroys this button. If every slot is taken, the call leaves everything unchanged.
 */
using UnityEngine;

public class MachineFireButton : MonoBehaviour
{
	private BasePositions basePoint;

	public GameObject machineFireBaseObject;

	private void Start()
	{
		basePoint = GameObject.Find("PlayerBases").GetComponent<BasePositions>();
	}

	public void MachineFireBaseInitiate()
	{
		for (int i = 0; i < basePoint.basePosition.Length; i++)
		{
			// The slot is marked before spawning and the loop stops at once, so one click fills
			// exactly one slot.
			if (!basePoint.baseIsOccupied[i])
			{
				basePoint.baseIsOccupied[i] = true;
				basePoint.baseObjects[i] = UnityEngine.Object.Instantiate(machineFireBaseObject, basePoint.basePosition[i].position, basePoint.basePosition[i].rotation);
				UnityEngine.Object.Destroy(base.gameObject);
				break;
			}
		}
	}
}

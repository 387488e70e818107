/*
 * Spawns a slow-fire base at the first free PlayerBases slot, flags that slot as occupied and
 * removes this button. With no free slot, nothing happens.
 */
using UnityEngine;

public class SlowFIreButton : MonoBehaviour
{
	private BasePositions basePoint;

	public GameObject slowFireBaseObject;

	private void Start()
	{
		basePoint = GameObject.Find("PlayerBases").GetComponent<BasePositions>();
	}

	public void SlowFireBaseInitiate()
	{
		for (int i = 0; i < basePoint.basePosition.Length; i++)
		{
			// The scan runs in index order and stops at the first free slot, and both arrays are
			// indexed with the same i.
			if (!basePoint.baseIsOccupied[i])
			{
				basePoint.baseIsOccupied[i] = true;
				basePoint.baseObjects[i] = UnityEngine.Object.Instantiate(slowFireBaseObject, basePoint.basePosition[i].position, basePoint.basePosition[i].rotation);
				UnityEngine.Object.Destroy(base.gameObject);
				break;
			}
		}
	}
}

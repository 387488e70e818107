/*
 * Adds 30 to the HouseObjects wall health as soon as it is spawned, then destroys itself 1.5
 * seconds later.
 */
using UnityEngine;

public class HouseHPInstant : MonoBehaviour {

    public HouseObjectsController house;

	// Use this for initialization
	void Start () {
        house = GameObject.Find("HouseObjects").GetComponent<HouseObjectsController>();
        house.wallHealth += 30;
        Destroy(gameObject, 1.5f);
	}
}

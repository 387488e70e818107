/*
 * A component whose Start and Update are empty, so it does nothing at runtime.
 */
using UnityEngine;

public class HouseParticleColor : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

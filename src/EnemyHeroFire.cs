/*
 * Empty component: Start and Update do nothing, so attaching it has no effect.
 */
using UnityEngine;

public class EnemyHeroFire : MonoBehaviour {

	void Start () {
		
	}
	
	void Update () {
		
	}
}

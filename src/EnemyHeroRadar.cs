/*
 * Radar trigger that reports contacts to heroComponent. Army and Base objects go through
 * ObjectDetected, the player is inserted directly at the front of baseObject, and Enemy allies go
 * to AllyDetected. On exit, the player, Army and Base objects all go through ObjectEliminated, and
 * allies go through AllyEliminated.
 */
using UnityEngine;

public class EnemyHeroRadar : MonoBehaviour {
	public EnemyHeroBehavior heroComponent;


	void Start () {
	}

	void OnTriggerEnter2D(Collider2D other){
		if (other.gameObject.tag == "Army" || other.gameObject.tag == "Base"){
			heroComponent.ObjectDetected (other.gameObject);
		}
		if (other.gameObject.tag == "Player") {
			heroComponent.baseObject.Insert (0, other.gameObject);
		}
		if (other.gameObject.tag == "Enemy") {
			heroComponent.AllyDetected (other.gameObject);
		}
	}

	void OnTriggerExit2D(Collider2D other){
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "Army" || other.gameObject.tag == "Base"){
			heroComponent.ObjectEliminated (other.gameObject);
		}
		if (other.gameObject.tag == "Enemy") {
			heroComponent.AllyEliminated (other.gameObject);
		}
	}
}

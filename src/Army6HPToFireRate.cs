/*
 * Each frame sets the referenced unit's ArmyFire.fire_delay to its current/start health ratio,
 * rounded to two places and floored at 0.5: 150/200 gives 0.75, and 80/200 gives 0.5.
 */
using System;
using UnityEngine;

public class Army6HPToFireRate : MonoBehaviour {
	public GameObject army6HPFireRate;
	private float hpRate;

	void Update () {
		hpRate = (float)Math.Round(army6HPFireRate.GetComponent<ArmyHealth>().currentHealth / army6HPFireRate.GetComponent<ArmyHealth>().startHealth , 2);
		if (hpRate <= 0.5f) {
			army6HPFireRate.GetComponent<ArmyFire> ().fire_delay = 0.5f;
		} else if (hpRate > 0.5f) {
			army6HPFireRate.GetComponent<ArmyFire> ().fire_delay = hpRate;	
		}
	}
}

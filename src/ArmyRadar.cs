/*
 * A trigger zone that reports enemy units, heroes and bases entering or leaving it to the unit's
 * ArmyHealth, which keeps them as chase targets.
 */
using UnityEngine;

public class ArmyRadar : MonoBehaviour
{
	public ArmyHealth armyComponent;

	private void Start()
	{
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "EnemyHero" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "EnemyBase")
		{
			// Objects with any other tag are ignored.
			armyComponent.EnemyDetected(other.gameObject);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "EnemyHero" || other.gameObject.tag == "Enemy" || other.gameObject.tag == "EnemyBase")
		{
			if (other.gameObject != null)
			{
				armyComponent.EnemyEliminated(other.gameObject);
			}
		}
	}
}

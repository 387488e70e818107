/*
 * Spawns bullets on a timer while this component is enabled, and ArmyHealth enables it only when a
 * target is in range. Each bullet takes this unit's name and layer and may get a 25% damage boost.
 * The interval can be cut by 20% through fireRateIncrease or overridden for three seconds through
 * ChangeFireDelay; both fall back to the value read in Start.
 */
using System.Collections;
using UnityEngine;

public class ArmyFire : MonoBehaviour
{
	public GameObject bullet_prefab;

	public float fire_delay;

	public Vector3 bullet_offset = new Vector3(1f, 0f, 0f);

	/// <summary>
	/// The first shot comes one second after the component first runs, whatever fire_delay is, and
	/// the timer counts down only while the component is enabled.
	/// </summary>
	private float cool_down_timer = 1f;

	public bool attackIncrease;

	public bool army11EffectActivated;

	public bool fireRateIncrease;

	private bool rateEffectIsActivated;

	private float tempFireDelay;

	private bool fireIsDelayed;

	private void Start()
	{
		tempFireDelay = fire_delay;
	}

	private void Update()
	{
		cool_down_timer -= Time.deltaTime;
		if (cool_down_timer <= 0f)
		{
			cool_down_timer = fire_delay;
			Vector3 vector = base.transform.rotation * bullet_offset;
			// A frozen unit skips the shot, but the timer has already been reset, so it waits a
			// full interval before trying again.
			if (!base.gameObject.GetComponent<ArmyHealth>().frozenIsActive)
			{
				GameObject gameObject = UnityEngine.Object.Instantiate(bullet_prefab, base.transform.position + vector, base.transform.rotation);
				// Bullet scripts choose their damage rules by this name, and the layer decides
				// which collisions the bullet takes part in.
				gameObject.name = base.gameObject.name;
				gameObject.layer = base.gameObject.layer;
				// Only the first bullet script found is boosted; for example, 8 damage becomes 10.
				if (attackIncrease)
				{
					if (gameObject.GetComponent<ArmyBullet>() != null)
					{
						float damageToGive = gameObject.GetComponent<ArmyBullet>().damageToGive * 1.25f;
						gameObject.GetComponent<ArmyBullet>().damageToGive = damageToGive;
					}
					else if (gameObject.GetComponent<Army7FrozenBullet>() != null)
					{
						float damageToGive2 = gameObject.GetComponent<Army7FrozenBullet>().damageToGive * 1.25f;
						gameObject.GetComponent<Army7FrozenBullet>().damageToGive = damageToGive2;
					}
					else if (gameObject.GetComponent<Army8ToxicBullet>() != null)
					{
						float damageToGive3 = gameObject.GetComponent<Army8ToxicBullet>().damageToGive * 1.25f;
						gameObject.GetComponent<Army8ToxicBullet>().damageToGive = damageToGive3;
					}
					else if (gameObject.GetComponent<Army10DelayFireRateBullet>() != null)
					{
						float damageToGive4 = gameObject.GetComponent<Army10DelayFireRateBullet>().damageToGive * 1.25f;
						gameObject.GetComponent<Army10DelayFireRateBullet>().damageToGive = damageToGive4;
					}
				}
			}
		}
		// Applied once each time the flag changes. For example, a 2 s delay becomes 1.6 s, and
		// clearing the flag restores the Start value.
		if (fireRateIncrease && !rateEffectIsActivated)
		{
			fire_delay *= 0.8f;
			rateEffectIsActivated = true;
		}
		else if (!fireRateIncrease && rateEffectIsActivated)
		{
			fire_delay = tempFireDelay;
			rateEffectIsActivated = false;
		}
	}

	/// <summary>
	/// Calls during the three-second window are ignored, and when it ends fire_delay returns to the
	/// Start value, and a rate boost still on is applied again on the next frame.
	/// </summary>
	public void ChangeFireDelay(float newFireDelay)
	{
		if (!fireIsDelayed)
		{
			fire_delay = newFireDelay;
			fireIsDelayed = true;
			StartCoroutine(restoreFireDelay());
		}
	}

	private IEnumerator restoreFireDelay()
	{
		yield return new WaitForSeconds(3f);
		fire_delay = tempFireDelay;
		rateEffectIsActivated = false;
		fireIsDelayed = false;
	}
}

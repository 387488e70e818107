/*
 * Removes this object on contact with an Enemy, Boss, Tile or Walls tag and activates bombExplode;
 * Destroy is deferred to frame end, so that SetActive still runs.
 */
using UnityEngine;

public class WaterBomb : MonoBehaviour
{
	public GameObject bombExplode;

	void OnCollisionEnter2D(Collision2D other)
	{
		if (other.gameObject.tag == "Enemy")
		{
			Destroy(gameObject);
			bombExplode.SetActive(true);
		}
		if (other.gameObject.tag == "Boss")
		{
			Destroy(gameObject);
			bombExplode.SetActive(true);
		}
		if (other.gameObject.tag == "Tile")
		{
			Destroy(gameObject);
			bombExplode.SetActive(true);
		}
		if (other.gameObject.tag == "Walls")
		{
			Destroy(gameObject);
			bombExplode.SetActive(true);
		}
	}
}

using UnityEngine;

/// <summary>
/// Rotates this object around Z toward the Player at a capped turn rate.
/// </summary>
public class FacePlayer : MonoBehaviour 
{
	
	private Transform player;

	// turn speed in "degrees per second"

	private float rot_speed = 90.0f; // default turn speed


	private void Update()
	{

		// Searches by tag only while no player is cached, which also recovers after the player is
		// destroyed.
		if (player == null)
		{
			
			GameObject go = GameObject.FindGameObjectWithTag("Player");

			if (go != null)
			{
				player = go.transform;
			}

		}
		
		if (player == null)
		{
		return;
		}

		// find the vector pointing from our position to the target
		Vector3 _direction = (player.position - transform.position).normalized;
		
		_direction.Normalize();

		// Bearing in degrees from the +X axis; a target straight above gives 90.
		float bearing = Mathf.Atan2(_direction.y, _direction.x) * Mathf.Rad2Deg;

		Quaternion _lookRotation = Quaternion.Euler(0.0f, 0.0f,  bearing);

		// At 90 degrees per second and 0.02 s per frame the turn is at most 1.8 degrees.
		transform.rotation = Quaternion.RotateTowards(transform.rotation,_lookRotation,rot_speed * Time.deltaTime);

	}

}

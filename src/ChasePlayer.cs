using UnityEngine;

/// <summary>
/// Pushes the body toward the player with a constant force and tilts it ±30° toward the direction
/// of travel.
/// </summary>
public class ChasePlayer : MonoBehaviour {
	Vector3 player;
	Vector2 player_direction;
	float xdif,ydif;

	public float speed;
	public float smooth = 2.0f;
    public float tiltAngle = 30.0f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The player is looked up every frame; nothing moves while no object is tagged "Player".
		GameObject playerObject = GameObject.FindGameObjectWithTag("Player");
		if (playerObject == null) {
			return;
		}
		player = playerObject.transform.position;
		xdif = player.x - transform.position.x;
		ydif = player.y - transform.position.y;
		player_direction = new Vector2(xdif,ydif);
		// The direction is normalized, so the force is always speed, whatever the distance.
		GetComponent<Rigidbody2D>().AddForce(player_direction.normalized*speed);
	 
		if (player.x - transform.position.x >0 ) {
             Quaternion target = Quaternion.Euler(0, 0, -30.0f);    
             transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);                           
        } else {
             Quaternion target = Quaternion.Euler(0, 0, 30.0f);    
             transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);             
		}
      
	}
}

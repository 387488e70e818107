/*
 * Enemy movement that, each physics step, turns toward the Player-tagged object and pushes its
 * Rigidbody2D toward it with a force whose size is always speed, whatever the distance.
 */
using UnityEngine;

public class SurvivalChasePlayer : MonoBehaviour
{
    private GameObject player;
    private Vector2 player_direction;
    private float xdif;
    private float ydif;

    public float speed;
    private float rotation_speed;

	// Use this for initialization
	void Start ()
    {
        rotation_speed = 8f;
    }
	
	// Update is called once per frame
	void FixedUpdate ()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if (player == null)
        {
            return;
        }
        xdif = player.transform.position.x - this.transform.position.x;
        ydif = player.transform.position.y - this.transform.position.y;
        player_direction = new Vector2(xdif, ydif);
        float angle = Mathf.Atan2(ydif, xdif) * Mathf.Rad2Deg;
        Quaternion q = Quaternion.AngleAxis(angle, Vector3.forward);
        // Inside FixedUpdate, Time.deltaTime is the fixed step, so with a 0.02 s step the rotation
        // moves 0.16 of the way to the target angle each step.
        transform.rotation = Quaternion.Lerp(transform.rotation, q, rotation_speed * Time.deltaTime);
        GetComponent<Rigidbody2D>().AddForce(player_direction.normalized * speed);
    }

    /// <summary>
    /// Both speed methods multiply, so restoring the speed needs the reciprocal rate, for example
    /// 0.5 and then 2.
    /// </summary>
    public void SlowEnemySpeed(float rate)
    {
        speed = speed * rate;
    }

    public void NormalEnemySpeed(float rate)
    {
        speed = speed * rate;
    }
}

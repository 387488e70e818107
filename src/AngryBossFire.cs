/*
 * Drives a boss laser that switches between an on phase and an off phase. Each frame it raycasts
 * the beam and draws it with a child LineRenderer. cool_down_timer counts the on phase down and
 * laserCooldownTime counts the off phase down. When one phase runs out it refills the other
 * phase's timer, so fire_delay sets how long the beam stays on and laserTimer how long it stays
 * off.
 */
using UnityEngine;


public class AngryBossFire : MonoBehaviour
{
    private LineRenderer line;
    private Ray2D ray;
    private RaycastHit2D hit;
    public float damageToGive;

    public float fire_delay;
    public float cool_down_timer;
    public float laserTimer;
    public float laserCooldownTime;
    public bool laserIsActive;

    private SpawnController spawnEffect;

    // Use this for initialization
    void Start()
    {
        spawnEffect = GameObject.Find("SpawnController").GetComponent<SpawnController>();
        line = this.gameObject.GetComponentInChildren<LineRenderer>();
    }

    // Update is called once per frame
    void LateUpdate()
    {
        int layerMask = 1 << 10;
        // Zero still counts as active, so a phase ends only once the timer goes negative. Example:
        // fire_delay 2 and laserTimer 1 give about two seconds of beam, then about one second
        // dark, repeating.
        if (cool_down_timer >= 0)
        {
            laserIsActive = true;
        }
        else
        {
            laserIsActive = false;
        }
        
        if (laserIsActive)
        {
            line.enabled = true;
            cool_down_timer -= Time.deltaTime;
            // This is refilled on every active frame, so each off phase starts from the full
            // laserTimer.
            laserCooldownTime = laserTimer;
            ray = new Ray2D(transform.position, transform.right);
            line.SetPosition(0, ray.origin);
            // The mask 1 << 10 limits hits to layer 10, and the ray reaches at most 30 units.
            hit = Physics2D.Raycast(ray.origin, transform.right, 30f, layerMask);

            if (hit.collider)
            {
                if (hit.transform.tag == "Player")
                {
                    // Damage is applied on every frame the beam stays on the player, not once per
                    // phase.
                    hit.transform.GetComponent<PlayerController>().TakeDamage(damageToGive);
                    line.SetPosition(1, hit.point);
                }
                else if (hit.transform.tag == "Tile")
                {
                    line.SetPosition(1, hit.point);
                }
                else if (hit.transform.tag == "Walls")
                {
                    line.SetPosition(1, hit.point);
                }
                else if (hit.transform.tag == "Enemy")
                {
                }

            }
            else
            {
                // With nothing hit, the beam is drawn to its full 30-unit length.
                line.SetPosition(1, ray.GetPoint(30f));
            }
        }
        else
        {
            line.enabled = false;
            laserCooldownTime -= Time.deltaTime;
            if (laserCooldownTime <= 0f)
            {
                // This restarts the on phase; on the next frame the timer is non-negative and the
                // line is enabled again.
                cool_down_timer = fire_delay;
            }
        }
    }
}

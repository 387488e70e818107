/*
 * While both the "House" and "EnemyHouse" PlayerPrefs flags are 1, keeps the player inside the
 * camera view. Each frame it converts the position to viewport coordinates (0 to 1 across the
 * screen), clamps it inside a margin and converts it back. Near an edge, input and velocity
 * pushing outward are zeroed on that axis.
 */
using UnityEngine;

public class PlayerMotorBound : MonoBehaviour
{
    private void Update()
    {
        if (PlayerPrefs.GetInt("House") == 1 && PlayerPrefs.GetInt("EnemyHouse") == 1)
        {
            Vector3 pos = Camera.main.WorldToViewportPoint(transform.position);
            pos.x = Mathf.Clamp(pos.x, 0.06f, 0.94f);
            pos.y = Mathf.Clamp(pos.y, 0.10f, 0.85f);
            transform.position = Camera.main.ViewportToWorldPoint(pos);
            
            // The thresholds sit just inside the clamp limits; for example, y clamped to 0.85
            // passes 0.845. A player pinned at an edge therefore stops pushing into it, while
            // input toward the centre still passes.
            if (pos.y >= 0.845f && GetComponent<PlayerController>().moveInput.y > 0)
            {
                GetComponent<PlayerController>().moveInput.y = 0f;
                GetComponent<PlayerController>().moveVelocity.y = 0f;
            }

            if (pos.y <= 0.105f && GetComponent<PlayerController>().moveInput.y < 0)
            {
                GetComponent<PlayerController>().moveInput.y = 0f;
                GetComponent<PlayerController>().moveVelocity.y = 0f;
            }

            if (pos.x <= 0.07 && GetComponent<PlayerController>().moveInput.x < 0)
            {
                GetComponent<PlayerController>().moveInput.x = 0f;
                GetComponent<PlayerController>().moveVelocity.x = 0f;

            }

            if (pos.x >= 0.93 && GetComponent<PlayerController>().moveInput.x > 0)
            {
                GetComponent<PlayerController>().moveInput.x = 0f;
                GetComponent<PlayerController>().moveVelocity.x = 0f;

            }
        }
    }
}

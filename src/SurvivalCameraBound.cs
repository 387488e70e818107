/*
 * Camera follower that, each LateUpdate, picks a target from PlayerPrefs flags and copies its x
 * and y. When bounds is set, it clamps the result to limits chosen from the screen aspect ratio at
 * start.
 */
using UnityEngine;

public class SurvivalCameraBound : MonoBehaviour
{
    private Vector2 velocity;
    public float smooth_time_y;
    public float smooth_time_x;
    public GameObject player;
    public bool bounds;

    private Vector3 min_camera_pos;
    private Vector3 max_camera_pos;

    private float windowaspect;

    // Use this for initialization
    void Start()
    {
        // The aspect ratio picks the horizontal limit: 1920x1080 gives 1.777 and ±12, 2160x1080
        // gives 2.0 and ±10.5, and 1024x768 gives 1.333 and ±15; a ratio in no range, such as 1.9,
        // keeps both limits at 0.
        windowaspect = ((float)Screen.width / (float)Screen.height);
        if (windowaspect <= 1.78 && windowaspect >= 1.76)
        {
            min_camera_pos.x = -12f;
            max_camera_pos.x = 12f;
        }
        else if (windowaspect <= 2.056 && windowaspect >= 2.0f)
        {
            min_camera_pos.x = -10.5f;
            max_camera_pos.x = 10.5f;
        }
        else if (windowaspect <= 2.09 && windowaspect >= 2.057)
        {
            min_camera_pos.x = -10f;
            max_camera_pos.x = 10f;
        }
        else if (windowaspect <= 2.17 && windowaspect >= 2.16)
        {
            min_camera_pos.x = -9.5f;
            max_camera_pos.x = 9.5f;
        }
        else if(windowaspect <= 1.35 && windowaspect >= 1.31)
        {
            min_camera_pos.x = -15f;
            max_camera_pos.x = 15f;
        }
    }


    // Update is called once per frame
    void LateUpdate ()
    {
        // GetInt returns 0 for a missing key, so on a fresh install the EnemyHouse branch runs and
        // sets House to 1. The camera then keeps following the EnemyHouse object until EnemyHouse
        // becomes 1, after which both flags are 1 and it follows the Player.
        if (PlayerPrefs.GetInt("House") == 1 && PlayerPrefs.GetInt("EnemyHouse") == 1)
        {
            player = GameObject.FindGameObjectWithTag("Player");
        }
        else if (PlayerPrefs.GetInt("EnemyHouse") == 0)
        {
            player = GameObject.FindGameObjectWithTag("EnemyHouse");
            PlayerPrefs.SetInt("House", 1);
        }
        else if (PlayerPrefs.GetInt("House") == 0)
        {
            player = GameObject.FindGameObjectWithTag("House");
            PlayerPrefs.SetInt("EnemyHouse", 1);
        }

        if (player != null)
        {
            transform.position = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
        }

        // The y limits stay at their default of 0, so with bounds set the camera's y is held at 0.
        if (bounds)
        {
            transform.position = new Vector3(Mathf.Clamp(transform.position.x, min_camera_pos.x, max_camera_pos.x),
                Mathf.Clamp(transform.position.y, min_camera_pos.y, max_camera_pos.y),
                transform.position.z);
        }
    }
}

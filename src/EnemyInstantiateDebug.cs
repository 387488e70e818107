using UnityEngine;

/// <summary>
/// Debug spawner that creates one enemy every 6 seconds at its own transform.
/// </summary>
public class EnemyInstantiateDebug : MonoBehaviour
{
    public GameObject enemy;
    float time;
    // Use this for initialization
    void Start()
    {
        time = 6f;
    }

    // Update is called once per frame
    void Update()
    {
        time -= Time.deltaTime;
        if (time <= 0)
        {
            Instantiate(enemy, this.transform.position, this.transform.rotation);
            time = 6f;
        }

    }
}

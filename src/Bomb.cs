using UnityEngine;

/// <summary>
/// Damages enemies that enter its trigger. DestroyGameObject has no caller here; it can be reached
/// by an animation event or a SendMessage call by name.
/// </summary>
public class Bomb : MonoBehaviour
{
    public float damageToGive;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            // This throws if the Enemy-tagged object has no EnemyHealth component.
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
        }
    }

    private void DestroyGameObject()
    {
        Destroy(this.gameObject);
    }
}

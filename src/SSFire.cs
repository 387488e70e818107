using UnityEngine;

/// <summary>
/// Fire hazard that damages any "Enemy" it touches once per entry.
/// </summary>
public class SSFire : MonoBehaviour
{
    public float damageToGive;
    public int mutation_number;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void OnTriggerEnter2D(Collider2D other){

        // Enemy-tagged objects must carry EnemyHealth or this throws.
        if(other.gameObject.tag == "Enemy"){
            //hurt the enemy -- health reduction
            other.gameObject.GetComponent<EnemyHealth>().HurtEnemy(damageToGive);
        }
    }

    /// <summary>
    /// Has no caller here, so it is presumably fired by an animation event.
    /// </summary>
    void DestroyFire(){
        Destroy(gameObject);
    }
}

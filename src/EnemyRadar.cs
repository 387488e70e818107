/*
 * A trigger collider that passes Player, Army and Base objects entering or leaving it to
 * enemyComponent. It calls ObjectDetected on enter and ObjectEliminated on exit. Other tags are
 * ignored.
 */
using UnityEngine;

public class EnemyRadar : MonoBehaviour
{
    public EnemyHealth enemyComponent;

    private void Start()
    {
        
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Army"|| other.gameObject.tag == "Base")
        {
            enemyComponent.ObjectDetected(other.gameObject);
        }
    }

    private void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "Army"|| other.gameObject.tag == "Base")
        {
            enemyComponent.ObjectEliminated(other.gameObject);
        }
    }
}

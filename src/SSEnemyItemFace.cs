using UnityEngine;

/// <summary>
/// Turns this enemy toward a food item at up to 90 degrees per second.
/// </summary>
public class SSEnemyItemFace : MonoBehaviour
{
    private Transform item;

    // Enemy rotation speed
    float rot_speed = 90f;

    void Update() 
    {
        // The target is cached once found and only searched again after it is destroyed, so a
        // BigProtein appearing later does not steal focus.
        if(item == null)
        {
            GameObject target = GameObject.FindGameObjectWithTag("BigProtein");
            if(GameObject.FindGameObjectWithTag("BigProtein") == null){
                target = GameObject.FindGameObjectWithTag("Protein");
            }
            if(target != null)
            {
                item = target.transform;
            }
        }


        if(item == null)
        return;

        // Vector from enemy to target
        Vector3 dir = item.position - transform.position;
        dir.Normalize();
        // Angle needed for enemy to face target
        float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
        // The target direction expressed as a quaternion
        Quaternion item_face = Quaternion.Euler(0f, 0f, angle);

        transform.rotation = Quaternion.RotateTowards(transform.rotation, item_face, rot_speed * Time.deltaTime);
    }
}

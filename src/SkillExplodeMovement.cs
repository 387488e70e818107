/*
 * Moves the object along its local up axis at skillMovementSpeed units per second, scaled by
 * Time.deltaTime.
 */
using UnityEngine;

public class SkillExplodeMovement : MonoBehaviour
{
    public float skillMovementSpeed;
    
    void Start()
    {

    }
    void Update()
    {
        gameObject.GetComponent<Transform>().transform.Translate(Vector2.up * skillMovementSpeed * Time.deltaTime);
        
    }
}

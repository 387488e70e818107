/*
 * Moves the enemy object from point to point through the points array, wrapping to the first point
 * after the last. It flips the enemy 180 degrees about z whenever its horizontal heading changes.
 * A new target is taken only when the position equals the current one exactly, and OnDrawGizmos
 * outlines the current target in the editor.
 */
using UnityEngine;

public class EnemeyDistanceMoving : MonoBehaviour {

    public GameObject enemy;
    
    public float move_speed;
    public Transform current_point;
    public Transform[] points;
    public int point_selection;
    
    private int rotate_num;

    void Start()
    {
        current_point = points[point_selection];
        rotate_num = 0;
    }

    void Update() {
        
        enemy.transform.position = Vector3.MoveTowards(enemy.transform.position, current_point.position, Time.deltaTime*move_speed);
        // rotate_num holds the last flip: 1 after heading right, 0 after heading left, so each
        // change of direction flips once. It starts at 0, so the first target to the right causes
        // a flip.
        if(enemy.transform.position.x > current_point.position.x && rotate_num == 1) {
            enemy.transform.Rotate(new Vector3(0,0,180));
            rotate_num = 0;
        }
        if(enemy.transform.position.x < current_point.position.x && rotate_num == 0) {
            enemy.transform.Rotate(new Vector3(0,0,180));
            rotate_num = 1;
        }
        
        
        if (enemy.transform.position == current_point.position)
        {
            point_selection++;
            if(point_selection == points.Length) {
                point_selection = 0;
            }
            current_point = points[point_selection];
        }
    }


    void OnDrawGizmos() 
    {
        
        Gizmos.color = Color.red;
        Gizmos.DrawWireCube(points[point_selection].position, points[point_selection].localScale);
    }
    
}

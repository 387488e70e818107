using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The enemy hero's own behaviour, beside EnemyHeroHealth on objects tagged "EnemyHero".
/// </summary>
public class EnemyHeroBehavior : MonoBehaviour
{
    public bool hitAndRunTrigger1IsActive;
    public bool hitAndRunTrigger2IsActive;
    public bool hitAndRunTrigger3IsActive;
    public bool safetyTrigger1IsActive;
    public bool safetyTrigger2IsActive;
    public bool safetyTrigger3IsActive;
    public bool onSafetyColumn1;
    public bool onSafetyColumn2;
    public bool onSafetyColumn3;
    public bool healthIsRecovering;
    public int heroIsAttackedNum;
    public bool frozenIsActive;
    public List<GameObject> baseObject = new List<GameObject>();

    public void ObjectDetected(GameObject target)
    {
    }

    public void ObjectEliminated(GameObject target)
    {
    }

    public void AllyDetected(GameObject ally)
    {
    }

    public void AllyEliminated(GameObject ally)
    {
    }

    public void SlowEnemySpeed()
    {
    }
}

using UnityEngine;

/// <summary>
/// A "NanotadpSpaceshipBullet": the turret bases read damageToGive from it when it hits them.
/// </summary>
public class SpaceshipBulletControl : MonoBehaviour
{
    public float damageToGive;
}

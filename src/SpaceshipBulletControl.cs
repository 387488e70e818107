using UnityEngine;

/// <summary>
/// A spaceship's bullet: the turret bases read damageToGive from it when it hits them.
/// </summary>
public class SpaceshipBulletControl : MonoBehaviour
{
    public float damageToGive;
}

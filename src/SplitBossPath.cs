using UnityEngine;

/// <summary>
/// Sits on the split boss and names the two bosses that BossHealth spawns on either side of it when
/// it dies.
/// </summary>
public class SplitBossPath : MonoBehaviour
{
    public GameObject bossSecond;
    public GameObject bossThird;
}

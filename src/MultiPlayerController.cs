using UnityEngine;

/// <summary>
/// Marks the multiplayer hero; GrayShaderControl then reads its MPPlayerHealth.
/// </summary>
public class MultiPlayerController : MonoBehaviour
{
}

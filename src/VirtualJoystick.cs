using UnityEngine;

/// <summary>
/// The on-screen stick that the hero controllers hold a reference to; movement itself is read from
/// CF2Input.
/// </summary>
public class VirtualJoystick : MonoBehaviour
{
}

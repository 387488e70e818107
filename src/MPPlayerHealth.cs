using UnityEngine;

/// <summary>
/// The multiplayer hero's health, which GrayShaderControl reads: currentHealth against the
/// startingHealth of the current character.
/// </summary>
public class MPPlayerHealth : MonoBehaviour
{
    public float currentHealth;
    public float[] startingHealth;
    public int currentCharacterNumber;
}

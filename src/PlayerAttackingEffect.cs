using UnityEngine;

/// <summary>
/// Holds the attack sprites; this script has no behavior of its own.
/// </summary>
public class PlayerAttackingEffect : MonoBehaviour
{
	public GameObject[] attackSprite;

	// Use this for initialization
	void Start()
	{

	}
}

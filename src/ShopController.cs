/*
 * Empty component; Start and Update hold no code.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class ShopController : MonoBehaviour
{
	void Start()
	{
	}
	
	void Update()
	{
		
	}

}

/*
 * Single-use button that spawns houseInstantHPObjects two units below HouseObjects, found by name
 * in Start, and then destroys itself.
 */
using UnityEngine;

public class HouseHPInstantButton : MonoBehaviour
{
   public GameObject house; 
   public GameObject houseInstantHPObjects;

   void Start()
   {
       house = GameObject.Find("HouseObjects");
   }
  
  public void InstantiateHouseInstantHPitem()
  {
      Instantiate(houseInstantHPObjects,house.transform.position + new Vector3(0f,-2f,0f),house.transform.rotation);
      Destroy(this.gameObject);
  }
}

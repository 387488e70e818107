/*
 * Single-use button that spawns houseProtectionObject at the position and rotation of
 * HouseObjects, found in Start, and then destroys itself.
 */
using UnityEngine;

public class HouseProtectionButton : MonoBehaviour
{
   public GameObject house; 
   public GameObject houseProtectionObject;

   void Start()
   {
       house = GameObject.Find("HouseObjects");
   }
  
  public void InstantiateHouseProtectionitem()
  {
      Instantiate(houseProtectionObject,house.transform.position,house.transform.rotation);
      Destroy(this.gameObject);
  }
}

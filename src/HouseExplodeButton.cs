/*
 * Single-use button: it spawns houseExplodeObject at the object named HouseObjects, found in
 * Start, and then destroys itself.
 */
using UnityEngine;

public class HouseExplodeButton : MonoBehaviour
{
   public GameObject house; 
   public GameObject houseExplodeObject;

   void Start()
   {
       house = GameObject.Find("HouseObjects");
   }
  
  public void InstantiateHouseExplodeitem()
  {
      Instantiate(houseExplodeObject,house.transform.position,house.transform.rotation);
      Destroy(this.gameObject);
  }
}

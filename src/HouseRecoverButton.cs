/*
 * Single-use button that spawns houseRecoverObject two units below HouseObjects, found by name in
 * Start, and then destroys itself.
 */
using UnityEngine;

public class HouseRecoverButton : MonoBehaviour
{
    public GameObject house; 
    public GameObject houseRecoverObject;

   void Start()
   {
       house = GameObject.Find("HouseObjects");
   }
  
  public void InstantiateHouseRecoverItem()
  {
      Instantiate(houseRecoverObject,house.transform.position + new Vector3(0f,-2f,0f),house.transform.rotation);
      Destroy(this.gameObject);
  }
}

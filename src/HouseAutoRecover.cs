/*
 * Adds 10 to wallHealth on the HouseObjectsController of HouseObjects once per second, with the
 * recovering flag allowing one coroutine at a time. The object destroys itself after 5 s, so it
 * heals about 50 in total.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HouseAutoRecover : MonoBehaviour
{
    bool recovering;
    public HouseObjectsController house;

    
    void Start()
    {
        house = GameObject.Find("HouseObjects").GetComponent<HouseObjectsController>();
        Destroy(gameObject,5f);
    }

    void Update()
    {

        if(!recovering)
        {
        StartCoroutine(RecoveringHealth());
        }
      
    }

    IEnumerator RecoveringHealth()
    {
        recovering = true;
        house.wallHealth +=10f;
        yield return new WaitForSeconds(1f);
        recovering = false;
    }
}

using System;
using UnityEngine;

/// <summary>
/// Sets the linked enemy's fire delay from its HP fraction: lower health means a shorter delay and
/// faster fire, down to 0.5 s.
/// </summary>
public class Enemy6HPToFireRate : MonoBehaviour
{

    //Variable to take the gameobject 
    public GameObject enemy6HPFireRate;

    /// <summary>
    /// currentHealth / health rounded to 2 decimals. For example, 73/100 gives 0.73.
    /// </summary>
    private float hpRate;

    /// <summary>
    /// Overwrites fire_delay every frame, so nothing else can change it for long. Health above max
    /// (e.g. from Enemy4AddHP) gives a delay above 1.
    /// </summary>
    void Update()
    {
        // Rounds the hpRate variable to the second decimal place.
        hpRate = (float)Math.Round((double)(enemy6HPFireRate.GetComponent<EnemyHealth>().currentHealth / enemy6HPFireRate.GetComponent<EnemyHealth>().health), 2);
        //If the hpRate variable is less than 0.5
        if (hpRate <= 0.5)
        {
            //The fire delay variable of the Enemy_Fire script of the gameObject is set to 0.5
            enemy6HPFireRate.GetComponent<Enemy_Fire>().fire_delay = 0.5f;
        }
        //If the hpRate variable is greater than 0.5
        else if (hpRate > 0.5)
        {
            //The fire delay variable of the Enemy_Fire script of the gameObject is set to value of the hpRate variable.
            enemy6HPFireRate.GetComponent<Enemy_Fire>().fire_delay = hpRate;
        }
    }
}

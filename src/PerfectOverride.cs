/*
 * Serializable settings holding a reference orthographic size and a pixels-per-unit value, with no
 * behaviour.
 */
using UnityEngine;

[System.Serializable]
public class PerfectOverride
{
    //The orthographic size to use as a reference (this will always keep that size)
    public int referenceOrthographicSize;
    //The amount of pixels that equate to one size unit
    public float referencePixelsPerUnit;
    
}

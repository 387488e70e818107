using UnityEngine;

/// <summary>
/// Clears every PlayerPrefs key when the scene starts, which wipes all progress, achievements and
/// boss records.
/// </summary>
public class DebugNanomonster : MonoBehaviour {

	// Use this for initialization
	void Start () {
        PlayerPrefs.DeleteAll();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}

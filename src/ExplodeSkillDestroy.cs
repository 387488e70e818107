/*
 * Destroys the object it sits on 1.6 seconds after it starts.
 */
using UnityEngine;

public class ExplodeSkillDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Destroy(gameObject, 1.6f);
	}
	
}

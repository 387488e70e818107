/*
 * A Player-tagged object entering this trigger makes BaseItemButtons on BaseItemPanel add the
 * recover button, after which the pickup is destroyed.
 */
using UnityEngine;

public class HouseRecoverItem : MonoBehaviour {

    public GameObject baseButtonPanel;
    public GameObject houseRecoverButton;

    // Use this for initialization
    void Start () {
        baseButtonPanel = GameObject.Find("BaseItemPanel");
	}

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            baseButtonPanel.GetComponent<BaseItemButtons>().AddBaseButton(houseRecoverButton);
            Destroy(gameObject);
        }
    }
}

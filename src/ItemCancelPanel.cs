/*
 * Hides the assigned equipment panel whenever CancelButton is invoked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class ItemCancelPanel : MonoBehaviour {

    public GameObject equipmentPanel;

    public void CancelButton()
    {
        equipmentPanel.SetActive(false);
    }
}

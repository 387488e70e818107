/*
 * Shows exactly one of two panels: index 0 at start and from AchievemtnPanel, index 1 from
 * RankingPanel.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectionSceneCode : MonoBehaviour
{
    public GameObject[] panels;
    public Button[] collectionButtons;
    // Start is called before the first frame update
    void Start()
    {
        // panels must hold at least two entries, or this line throws.
        panels[0].SetActive(true);
        panels[1].SetActive(false);
    }
    public void AchievemtnPanel()
    {
        panels[0].SetActive(true);
        panels[1].SetActive(false);
    }
    public void RankingPanel()
    {
        panels[0].SetActive(false);
        panels[1].SetActive(true);
    }
}

/*
 * Sets every image in barSprite to one of four colour sprites, starting with yellow. Each public
 * method recolours all bars at once, so only one colour shows at a time.
 */
using Pathfinding;
using UnityEngine;
using UnityEngine.UI;

public class BarController : MonoBehaviour {

    public Sprite yellowSprite;
    public Sprite redSprite;
    public Sprite blueSprite;
    public Sprite purpleSprite;
    public Image[] barSprite;

    void Start()
    {
        // Same effect as YellowBarActivate, so the bars begin yellow whatever sprite the inspector
        // set.
        for (int i = 0; i < barSprite.Length; i++)
        {
            barSprite[i].sprite = yellowSprite;
        }
    }
    public void YellowBarActivate()
    {
        for (int i = 0; i < barSprite.Length; i++)
        {
            barSprite[i].sprite = yellowSprite;
        }
    }
    public void RedBarActivate()
    {
        for (int i = 0; i < barSprite.Length; i++)
        {
            barSprite[i].sprite = redSprite;
        }
    }
    public void BlueBarActivate()
    {
        for (int i = 0; i < barSprite.Length; i++)
        {
            barSprite[i].sprite = blueSprite;
        }
    }
    public void PurpleBarActivate()
    {
        for (int i = 0; i < barSprite.Length; i++)
        {
            barSprite[i].sprite = purpleSprite;
        }
    }


}

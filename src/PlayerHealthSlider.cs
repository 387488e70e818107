/*
 * Each frame finds the object tagged Player and, if its name is one of the three player names,
 * sets this Slider's maximum to that character's starting health.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerHealthSlider : MonoBehaviour
{
    public GameObject player;

    private void Start()
    {

    }

    private void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            if (player.name == "Player" || player.name == "CH2Player" || player.name == "CH3Player")
            {
                GetComponent<Slider>().maxValue = player.GetComponent<PlayerController>().startingHealth[player.GetComponent<PlayerController>().currentCharacterNumber];
            }
        }
    }
}

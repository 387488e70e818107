/*
 * Switches from the play canvases to the game-over canvas 1.5 s after the player's health reaches
 * zero. LateUpdate adds up elapsed time and polls the HiddenScenePlayerController health entry
 * for the current character. ShowUI then shows the Score preference and the elapsed time, and freezes play
 * by setting the time scale to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class HiddenSceneGameOver : MonoBehaviour
{
   
    public Canvas overCanvas = new Canvas();

    public Canvas gameControllCanvas = new Canvas();

    public Canvas gameCanvas = new Canvas();

    public Animator canvas_Animator;

    public Text timingText;

    public Text scoreText;

    double timer;

    System.TimeSpan time;

    bool gameOver;

    private GameObject m_playerHouse;
    private GameObject m_enemyHouse;
    public GameObject player;

    void Start()
    {
        player = (GameObject.FindGameObjectWithTag("Player"));

        gameCanvas.enabled = true;

        gameControllCanvas.enabled = true;

        overCanvas.enabled = false;
    }

    void LateUpdate()
    {
        // Once the time scale is zero, deltaTime is zero as well, so the timer stops at the value
        // ShowUI rendered.
        timer += Time.deltaTime;

        if (!gameOver && player.GetComponent<HiddenScenePlayerController>().currentHealth[player.GetComponent<HiddenScenePlayerController>().currentCharacterNumber] <= 0)
        {
            StartCoroutine(GameOverAnimation());
        }






    }

    void ShowUI()
    {
        overCanvas.enabled = true;
        gameControllCanvas.enabled = false;
        gameCanvas.enabled = false;

        scoreText.text = PlayerPrefs.GetInt("Score").ToString();

        time = System.TimeSpan.FromSeconds(timer);

        // For example, 3725.4 seconds is shown as 01:02:05.
        timingText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);
        Time.timeScale = 0;
    }

    public void BackToCharacterSelection()
    {
        SceneManager.LoadScene("CharacterSelection");
    }


    IEnumerator GameOverAnimation()
    {
        
        // This wait runs on scaled time, so it completes before ShowUI sets the time scale to
        // zero.
        yield return new WaitForSeconds(1.5f);
        gameOver = true;

        ShowUI();
    }
}

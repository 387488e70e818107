/*
 * Pauses and resumes play, from a button or from the R key read through Control Freak 2. While
 * paused it shows score, dead enemies and elapsed time, taken from stored preferences.
 */
using UnityEngine;
using UnityEngine.UI;

public class PauseGameController : MonoBehaviour {

    public Canvas gameCanvas;
    public Canvas gameControllCanvas;
    public Canvas pauseCanvas;

    public Text timingText;
    public Text scoreText;
    public Text enemiesDeadText;
   
    double timer;
    System.TimeSpan time;
    // Use this for initialization
    void Start () {
        pauseCanvas.enabled = false;
        PlayerPrefs.SetInt("GameIsPaused", 0);
    }


    void LateUpdate () {
        // Time.deltaTime is scaled, so time spent with timeScale at 0 adds nothing to the elapsed
        // total.
        timer += Time.deltaTime;

        if (ControlFreak2.CF2Input.GetKeyDown(KeyCode.R))
        {
            GameIsPaused();
  }
}

    public void GameIsPaused()
    {
        ShowPauseUI();
        Time.timeScale = 0;
    }

    /// <summary>
    /// Only hides the pause canvas; timeScale stays 0, so the game remains frozen.
    /// </summary>
    public void HelpCanvasActivate()
    {
        pauseCanvas.enabled = false;
    }

    public void GameIsContinued()
    {
        pauseCanvas.enabled = false;
        gameCanvas.enabled = true;
        gameControllCanvas.enabled = true;
        Time.timeScale = 1f;
        PlayerPrefs.SetInt("GameIsPaused", 0);

    }

    private void ShowPauseUI()
    {
        pauseCanvas.enabled = true;
        gameCanvas.enabled = false;
        gameControllCanvas.enabled = false;
        scoreText.text = PlayerPrefs.GetInt("Score").ToString();
        enemiesDeadText.text = PlayerPrefs.GetInt("DeadEnemy").ToString();
        
        time = System.TimeSpan.FromSeconds(timer);
        // Elapsed seconds appear as two-digit hours, minutes and seconds; e.g. 3725 seconds shows
        // 01:02:05.
        timingText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", time.Hours, time.Minutes, time.Seconds);

        PlayerPrefs.SetInt("PauseGame", 1);
        PlayerPrefs.SetInt("GameIsPaused", 1);
    }
}

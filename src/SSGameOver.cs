/*
 * Game-over screen handler whose public methods each load one scene, so UI buttons can open one of
 * twelve level-selection pages or restart one of twelve survival stages. Start freezes the canvas
 * Animator by setting its speed to 0. ShowUI sets that speed back to 1, toggles the pause canvas,
 * hides the options canvas and overwrites the countdown on the linked SSWin. While set_time_scale
 * is true, Update sets Time.timeScale to 1 on every frame.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class SSGameOver : MonoBehaviour
{
    public Animator canvas_Animator;
    public Canvas pauseCanvas = new Canvas();
    public Canvas optionCanvas = new Canvas();
    public SurvivalPlayerController player;
    private bool is_active;
    /// <summary>
    /// SSWin instance whose countdown field ShowUI overwrites with 10000.
    /// </summary>
    public SSWin time;
    private bool set_time_scale;
    private int mutation_num;

    // Use this for initialization
    void Start()
    {
        canvas_Animator.speed = 0;
        is_active = false;
    }



    // Update is called once per frame
    void Update()
    {
	
        if (set_time_scale)
        {
            Time.timeScale = 1f;
        }
    }

    private void ShowUI()
    {
        // Flips the pause canvas rather than forcing it on, so a second call hides it again; the
        // options canvas is hidden either way.
        pauseCanvas.enabled = !pauseCanvas.enabled;
        optionCanvas.enabled =  false;
        canvas_Animator.speed = 1;
        time.countdown = 10000;

    }

    /// <summary>
    /// Quit methods only load a selection scene and leave Time.timeScale unchanged; the number
    /// after Quit and the _Page suffix pick the scene.
    /// </summary>
    public void Quit()
    {
		SceneManager.LoadScene("Level1Selection18");
    }

	public void Quit_Page2()
	{
		SceneManager.LoadScene("Level1Selection18_2");
	}

	public void Quit_Page3()
	{
		SceneManager.LoadScene("Level1Selection18_3");
	}

	public void Quit2()
	{
		SceneManager.LoadScene("Level2Selection18");
	}

	public void Quit2_Page2()
	{
		SceneManager.LoadScene("Level2Selection18_2");
	}

	public void Quit2_Page3()
	{
		SceneManager.LoadScene("Level2Selection18_3");
	}

	public void Quit3()
	{
		SceneManager.LoadScene("Level3Selection18");
	}

	public void Quit3_Page2()
	{
		SceneManager.LoadScene("Level3Selection18_2");
	}

	public void Quit3_Page3()
	{
		SceneManager.LoadScene("Level3Selection18_3");
	}

	public void Quit4()
	{
		SceneManager.LoadScene("Level4Selection18");
	}

	public void Quit4_Page2()
	{
		SceneManager.LoadScene("Level4Selection18_2");
	}

	public void Quit4_Page3()
	{
		SceneManager.LoadScene("Level4Selection18_3");
	}

	/// <summary>
	/// Time.timeScale is global and persists across scene loads, and LoadScene completes on a later
	/// frame, so the value set here is already 1 when the survival scene starts.
	/// </summary>
	public void SSRetry1_1()
	{
		SceneManager.LoadScene("Survival1_1");
		Time.timeScale = 1f;
	}

	public void SSRetry1_2()
	{
		SceneManager.LoadScene("Survival1_2");
		Time.timeScale = 1f;
	}

	public void SSRetry1_3()
	{
		SceneManager.LoadScene("Survival1_3");
		Time.timeScale = 1f;
	}

	public void SSRetry2_1()
	{
		SceneManager.LoadScene("Survival2_1");
		Time.timeScale = 1f;
	}

	public void SSRetry2_2()
	{
		SceneManager.LoadScene("Survival2_2");
		Time.timeScale = 1f;
	}

	public void SSRetry2_3()
	{
		SceneManager.LoadScene("Survival2_3");
		Time.timeScale = 1f;
	}

	public void SSRetry3_1()
	{
		SceneManager.LoadScene("Survival3_1");
		Time.timeScale = 1f;
	}

	public void SSRetry3_2()
	{
		SceneManager.LoadScene("Survival3_2");
		Time.timeScale = 1f;
	}

	public void SSRetry3_3()
	{
		SceneManager.LoadScene("Survival3_3");
		Time.timeScale = 1f;
	}

	public void SSRetry4_1()
	{
		SceneManager.LoadScene("Survival4_1");
		Time.timeScale = 1f;
	}

	public void SSRetry4_2()
	{
		SceneManager.LoadScene("Survival4_2");
		Time.timeScale = 1f;
	}

	public void SSRetry4_3()
	{
		SceneManager.LoadScene("Survival4_3");
		Time.timeScale = 1f;
	}
}

/*
 * Holds win-screen state; Start freezes the canvas Animator at speed 0 and stores the active
 * scene.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;

public class SSWin : MonoBehaviour
{

    public Animator canvas_Animator;
    public float countdown;
    public Text count_text;
    private int count_int;
    public SurvivalPlayerController player;
    private bool is_active;
    /// <summary>
    /// Static, so one value is shared by every SSWin and kept across scene loads.
    /// </summary>
    public static int mutation_num;
    public AudioSource winning_sound;
    public Canvas pauseCanvas = new Canvas();
    public Canvas optionCanvas = new Canvas();
    private Scene current_scene;

    // Use this for initialization
    void Start()
    {
        canvas_Animator.speed = 0;
        is_active = false;
        current_scene = SceneManager.GetActiveScene();
    }

	
}

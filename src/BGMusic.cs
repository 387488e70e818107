/*
 * Keeps one music object alive across scene loads. The first instance renames itself MUSIC and
 * survives later loads, and any later copy destroys itself.
 */
using UnityEngine.SceneManagement;
using UnityEngine;

public class BGMusic : MonoBehaviour
{
    public Scene scene;
    public GameObject musicPlayer;
    void Start()
    {
        scene = SceneManager.GetActiveScene();
    }

    /// <summary>
    /// The else-if keeps the object already named MUSIC, since Find can return this same object.
    /// </summary>
    void Awake()
    {
        musicPlayer = GameObject.Find("MUSIC");

        if (musicPlayer == null)
        {
            musicPlayer = this.gameObject;
            musicPlayer.name = "MUSIC";
            DontDestroyOnLoad(musicPlayer);
        }
        else if (this.gameObject.name != "MUSIC")
        {
            Destroy(this.gameObject);
        }
    }
    void Update()
    {
        scene = SceneManager.GetActiveScene();
        // The surviving object destroys itself as soon as GameScene becomes the active scene.
        if(scene.name == "GameScene")
        {
            Destroy(gameObject);
        }
    }
}

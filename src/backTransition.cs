/*
 * Each public method switches scenes by name, loading MainScene, CharacterSelection or StageScene
 * in place of the current scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class backTransition : MonoBehaviour
{ 
    //ingameMenu(optional)
    public void BackToMainScene()
    {
        SceneManager.LoadScene("MainScene");
    }

    //Ingame
    public void BackToCharacterScene()
    {
        SceneManager.LoadScene("CharacterSelection");
    }
    public void BackToStageScene()
    {
        SceneManager.LoadScene("StageScene");
    }
}

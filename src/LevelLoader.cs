/*
 * Starts an asynchronous scene load by build index and shows the loading screen with one randomly
 * chosen entry of randomCharacter. The coroutine then yields one frame at a time until the load
 * completes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelLoader : MonoBehaviour {

    public GameObject loadingScreen;
    public Text progressText;
    public GameObject[] randomCharacter;
	
    public void LoadLevel(int sceneIndex)
    {
        StartCoroutine(LoadAsynchronously(sceneIndex));
    }

    IEnumerator LoadAsynchronously(int sceneIndex)
    {
        AsyncOperation operation = SceneManager.LoadSceneAsync(sceneIndex);
        loadingScreen.SetActive(true);
        int randomIndex = Random.Range(0, randomCharacter.Length);
        randomCharacter[randomIndex].SetActive(true);


        while (!operation.isDone)
        {
           yield return null;
        }
    
    }
}

/*
 * Picks the camera's skybox material from the saved LevelLoader string when the scene starts. Each
 * HeroN_1/HeroN_2 pair maps to one entry of skyboxList: levels 7 to 12 reuse entries 0 to 5 in the
 * same order as levels 1 to 6, and Hero13 alone uses entry 6. It runs once in Start and changes
 * nothing afterwards.
 */
using UnityEngine;

public class GameCameraBackground : MonoBehaviour
{
    Camera mainCamera;
    /// <summary>
    /// Must be on the same GameObject; when no level name matches, its material is left as set in
    /// the scene.
    /// </summary>
    Skybox cameraSkybox;
    public Material[] skyboxList; //0 => 1 - 7 / 1 => 2 - 8 / 2 => 3 - 9 / 3 => 4 - 10 / 4 => 5 - 11 / 5 => 6 - 12 / 6 => 13

    void Start()
    {
        mainCamera = this.GetComponent<Camera>();
        cameraSkybox = this.GetComponent<Skybox>();

        // Example: LevelLoader Hero9_2 fails the first eight tests and matches the Hero9 pair,
        // giving skyboxList[2], the same material as Hero3. Matches are exact and case-sensitive,
        // so an unlisted name matches nothing.
        if (PlayerPrefs.GetString("LevelLoader") == "Hero1_1" || PlayerPrefs.GetString("LevelLoader") == "Hero1_2")
        {
            cameraSkybox.material = skyboxList[0];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero2_1" || PlayerPrefs.GetString("LevelLoader") == "Hero2_2")
        {
            cameraSkybox.material = skyboxList[1];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero3_1" || PlayerPrefs.GetString("LevelLoader") == "Hero3_2")
        {
            cameraSkybox.material = skyboxList[2];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero4_1" || PlayerPrefs.GetString("LevelLoader") == "Hero4_2")
        {
            cameraSkybox.material = skyboxList[3];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero5_1" || PlayerPrefs.GetString("LevelLoader") == "Hero5_2")
        {
            cameraSkybox.material = skyboxList[4];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero6_1" || PlayerPrefs.GetString("LevelLoader") == "Hero6_2")
        {
            cameraSkybox.material = skyboxList[5];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero7_1" || PlayerPrefs.GetString("LevelLoader") == "Hero7_2")
        {
            cameraSkybox.material = skyboxList[0];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero8_1" || PlayerPrefs.GetString("LevelLoader") == "Hero8_2")
        {
            cameraSkybox.material = skyboxList[1];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero9_1" || PlayerPrefs.GetString("LevelLoader") == "Hero9_2")
        {
            cameraSkybox.material = skyboxList[2];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero10_1" || PlayerPrefs.GetString("LevelLoader") == "Hero10_2")
        {
            cameraSkybox.material = skyboxList[3];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero11_1" || PlayerPrefs.GetString("LevelLoader") == "Hero11_2")
        {
            cameraSkybox.material = skyboxList[4];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero12_1" || PlayerPrefs.GetString("LevelLoader") == "Hero12_2")
        {
            cameraSkybox.material = skyboxList[5];
        }
        else if (PlayerPrefs.GetString("LevelLoader") == "Hero13")
        {
            // This is the only index above 5, so skyboxList needs seven materials.
            cameraSkybox.material = skyboxList[6];
        }
    }

}

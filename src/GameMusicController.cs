/*
 * Chooses and starts the background track once, when the object starts, from the level key stored
 * under the "LevelLoader" player preference. Every key ending in _1 gets the first clip at full
 * volume. Every key ending in _2, and the single key Hero13, gets the second clip at 0.85 volume.
 * The branches share no state beyond the AudioSource found on the same object, and nothing here
 * changes the track after Start.
 */
using UnityEngine;

public class GameMusicController : MonoBehaviour
{
     /// <summary>
     /// Looked up in Start from the same GameObject, so that object must carry an AudioSource
     /// before any clip is assigned to it.
     /// </summary>
     AudioSource audioPlayer;
     /// <summary>
     /// Only indexes 0 and 1 are used here, so at least two clips must be assigned for any matched
     /// level. Index 0 is the _1 track, and index 1 is the _2 and Hero13 track.
     /// </summary>
     public AudioClip[] gameMusic;

    // Start is called before the first frame update
    void Start()
    {
        audioPlayer = GetComponent<AudioSource>();
      
        // The key is read again in every branch and compared by exact, case-sensitive string
        // equality. For example, "Hero3_2" fails the five earlier tests and then picks
        // gameMusic[1] at 0.85.
        if(PlayerPrefs.GetString("LevelLoader")=="Hero1_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero1_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }
        
        else if(PlayerPrefs.GetString("LevelLoader")=="Hero2_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero2_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }

        else if(PlayerPrefs.GetString("LevelLoader")=="Hero3_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero3_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }

        else if(PlayerPrefs.GetString("LevelLoader")=="Hero4_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero4_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }

        else if(PlayerPrefs.GetString("LevelLoader")=="Hero5_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero5_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }

        else if(PlayerPrefs.GetString("LevelLoader")=="Hero6_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero6_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }

        else if(PlayerPrefs.GetString("LevelLoader")=="Hero7_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero7_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }


        else if(PlayerPrefs.GetString("LevelLoader")=="Hero8_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero8_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }

        else if(PlayerPrefs.GetString("LevelLoader")=="Hero9_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero9_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }


        else if(PlayerPrefs.GetString("LevelLoader")=="Hero10_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero10_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }
       

        else if(PlayerPrefs.GetString("LevelLoader")=="Hero11_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero11_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }
       
      
        else if(PlayerPrefs.GetString("LevelLoader")=="Hero12_1"){
        audioPlayer.clip = gameMusic[0];
        audioPlayer.volume = 1.0f;
        }else if(PlayerPrefs.GetString("LevelLoader")=="Hero12_2"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }
       
      
        else if(PlayerPrefs.GetString("LevelLoader")=="Hero13"){
        audioPlayer.clip = gameMusic[1];
        audioPlayer.volume = 0.85f;
        }


        // Runs whether or not a branch matched. A key outside the list leaves the AudioSource's
        // existing clip and volume, which then play unchanged.
        audioPlayer.Play();
    }

   
}

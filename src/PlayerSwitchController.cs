/*
 * Swaps in backup characters when the active one dies and raises game over when none remain.
 * FixedUpdate starts a death-check coroutine every physics step, then records the transform of the
 * first active character. The coroutine reads that transform, so death effects and the next
 * character appear where the previous one was. The CH2Player and CH3Player preferences decide
 * whether backups two and three exist, and game over is written to the GameOver preference.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class PlayerSwitchController : MonoBehaviour {
    /// <summary>
    /// Characters in switch order: index 0 plays first, then 1 and 2 replace it when their backups
    /// are enabled.
    /// </summary>
    public GameObject[] players;
    public GameObject deathParticles;
    /// <summary>
    /// These flags record which switch has already run, so coroutines started on later physics
    /// steps skip a death that is already being handled.
    /// </summary>
    bool player1IsDead;
    bool player2IsDead;
    bool player2IsActive;
    bool player3IsActive;
    public GameObject ch1DeadExplode;
    public GameObject ch2DeadPoison;
    Transform playerPosition;

    void Start () {
        deathParticles.SetActive(false);
        // Resets round state kept in preferences; HouseWall sets House back to 0 during play.
        PlayerPrefs.SetInt("GameOver", 0);
        PlayerPrefs.SetInt("TempProtein", 0);
        PlayerPrefs.SetInt("House", 1);
        PlayerPrefs.SetInt("EnemyHouse", 1);
	}

    private void FixedUpdate()
    {
        if(SceneManager.GetActiveScene().name == "HiddenScene")
        {
            StartCoroutine(HiddenScenePlayerDeathParticle());
        }

        else
        {
            StartCoroutine(PlayerDeathParticle());
        }
        // Runs after the coroutine has started, so when a character has just been deactivated the
        // coroutine still sees that character's transform from the previous step.
        if (players[0].activeSelf == true)
        {
            playerPosition = players[0].GetComponent<Transform>();
        }

        else if(players[1].activeSelf == true)
        {
            playerPosition = players[1].GetComponent<Transform>();
        }

        else if (players[2].activeSelf == true)
        {
            playerPosition = players[2].GetComponent<Transform>();
        }
    }
    IEnumerator PlayerDeathParticle ()
    {
        
        
        if (players[0].activeSelf == false && PlayerPrefs.GetInt("CH2Player") == 1 && player1IsDead == false)
        {
            // The flag is set before the two-second wait; without it, every physics step during
            // the wait would start another switch.
            player1IsDead = true;
            deathParticles.SetActive(true);
            deathParticles.GetComponent<Transform>().position = playerPosition.position;
            yield return new WaitForSeconds(2);
            deathParticles.SetActive(false);
            Instantiate(ch1DeadExplode, playerPosition.position, playerPosition.rotation);
            // Character two takes the dead one's position and rotation, and the firearm skill
            // button is reset to its first sprite with no skill selected.
            players[1].SetActive(true);
            player2IsActive = true;
            players[1].transform.position = playerPosition.position;
            players[1].transform.rotation = playerPosition.rotation;
            var firearmSkillPanel = GameObject.Find("FirearmSkillPanel").GetComponent<FirearmSkillButtons>();
            firearmSkillPanel.skillName = string.Empty;
            firearmSkillPanel.skillButton.GetComponent<Image>().sprite = firearmSkillPanel.skillButtonSprite[0];
        }


        else if(players[1].activeSelf == false && player1IsDead == true && player2IsActive == true && player3IsActive == false && PlayerPrefs.GetInt("CH3Player") == 1)
        {
            player2IsDead = true;
            // player2IsActive is cleared before waiting so this branch cannot repeat; character
            // three is then placed at character two's last position.
            player2IsActive = false;
            deathParticles.SetActive(true);
            deathParticles.GetComponent<Transform>().position = playerPosition.position;
            yield return new WaitForSeconds(2);
            deathParticles.SetActive(false);
            Instantiate(ch2DeadPoison, playerPosition.position, playerPosition.rotation);
            players[2].SetActive(true);
            player3IsActive = true;
            players[2].transform.position = players[1].transform.position;
            players[2].transform.rotation = players[1].transform.rotation;
            var firearmSkillPanel = GameObject.Find("FirearmSkillPanel").GetComponent<FirearmSkillButtons>();
            firearmSkillPanel.skillName = string.Empty;
            firearmSkillPanel.skillButton.GetComponent<Image>().sprite = firearmSkillPanel.skillButtonSprite[0];
        }




        else if (players[0].activeSelf == false && players[1].activeSelf == false && players[2].activeSelf == false)
        {
            // With all three inactive, game over needs one of three states: no backups, only
            // backup two after it took over, or backup three after it took over. Each branch shows
            // the effect for one second and writes 2 to GameOver. No flag guards these branches,
            // so each physics step while all three are inactive repeats the same write.
            if(PlayerPrefs.GetInt("CH2Player") == 0 && PlayerPrefs.GetInt("CH3Player") == 0)
            {
                deathParticles.SetActive(true);
                deathParticles.GetComponent<Transform>().position = playerPosition.position;
                yield return new WaitForSeconds(1);
                deathParticles.SetActive(false);
                PlayerPrefs.SetInt("GameOver", 2);
            }

            else if (player1IsDead == true && player2IsActive == true && PlayerPrefs.GetInt("CH2Player") == 1 && PlayerPrefs.GetInt("CH3Player") == 0)
            {
                deathParticles.SetActive(true);
                deathParticles.GetComponent<Transform>().position = playerPosition.position;
                yield return new WaitForSeconds(1);
                deathParticles.SetActive(false);
                PlayerPrefs.SetInt("GameOver", 2);
            }

            else if (player2IsDead == true && player3IsActive == true && PlayerPrefs.GetInt("CH3Player") == 1)
            {
                deathParticles.SetActive(true);
                deathParticles.GetComponent<Transform>().position = playerPosition.position;
                yield return new WaitForSeconds(1);
                deathParticles.SetActive(false);
                PlayerPrefs.SetInt("GameOver", 2);
            }
        }
    }

    /// <summary>
    /// The hidden scene has no backup switching; once all three characters are inactive it shows
    /// the effect and sets GameOver to 2.
    /// </summary>
    IEnumerator HiddenScenePlayerDeathParticle()
    {


        if ( players[0].activeSelf == false && players[1].activeSelf == false && players[2].activeSelf == false)
        {
                deathParticles.SetActive(true);
                deathParticles.GetComponent<Transform>().position = playerPosition.position;
                yield return new WaitForSeconds(1);
                deathParticles.SetActive(false);
                PlayerPrefs.SetInt("GameOver", 2);
        }
    }
}

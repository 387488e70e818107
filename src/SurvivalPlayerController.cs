/*
 * Player component type used for the player fields of the game-over and win scripts.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SurvivalPlayerController : MonoBehaviour
{
}

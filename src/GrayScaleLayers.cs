/*
 * Swaps the post-processing profile every frame according to the active character's remaining
 * health fraction, choosing among three entries of grayScaleProfileSettings.
 */
using UnityEngine;
using UnityEngine.PostProcessing;

public class GrayScaleLayers : MonoBehaviour {

    public PostProcessingBehaviour grayScaleProfile;
    public PostProcessingProfile[] grayScaleProfileSettings;
    float characterHealthRatio;
    GameObject player;
	// Use this for initialization
	void Start () {
        grayScaleProfile = GetComponent<PostProcessingBehaviour>();
    }
	
	// Update is called once per frame
	void Update () {
        // Looked up every frame, so nothing changes while no object tagged Player exists.
        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null && player.GetComponent<PlayerController>() != null)
        {
            characterHealthRatio = player.GetComponent<PlayerController>().currentHealth[player.GetComponent<PlayerController>().currentCharacterNumber] / player.GetComponent<PlayerController>().startingHealth[player.GetComponent<PlayerController>().currentCharacterNumber];

            // A fraction at or below 0.15 uses profile 2, above 0.15 up to 0.40 uses profile 1,
            // and anything higher uses 0; e.g. 30 of 100 health gives 0.3 and profile 1.
            if (characterHealthRatio <= 0.15)
            {
                grayScaleProfile.profile = grayScaleProfileSettings[2];
            }

            else if (characterHealthRatio <= 0.40 && characterHealthRatio > 0.15)
            {
                grayScaleProfile.profile = grayScaleProfileSettings[1];
            }
            else
            {
                grayScaleProfile.profile = grayScaleProfileSettings[0];
            }
        }
	}
}

/*
 * Keeps the player inside the visible screen while both the House and EnemyHouse preferences equal
 * 1. The position is clamped in viewport space. Any movement input that pushes into an edge is
 * zeroed on HiddenScenePlayerController, so the body stops pressing outward.
 */
using UnityEngine;

public class HiddenScenePlayerBonds : MonoBehaviour
{
   
    void Update()
    {
   
     if(PlayerPrefs.GetInt("House")==1 && PlayerPrefs.GetInt("EnemyHouse")==1){
        Vector3 viewPos = Camera.main.WorldToViewportPoint(transform.position);
        // Viewport units run from 0 to 1 across the camera view. These margins keep 6% free at
        // each side, 10% at the bottom and 15% at the top.
        viewPos.x = Mathf.Clamp(viewPos.x, 0.06f, 0.94f);
        viewPos.y = Mathf.Clamp(viewPos.y, 0.10f, 0.85f);
        transform.position = Camera.main.ViewportToWorldPoint(viewPos);

        if(viewPos.y>=0.845f && gameObject.GetComponent<HiddenScenePlayerController>().moveInput.y >0){
       gameObject.GetComponent<HiddenScenePlayerController>().moveInput.y=0f;
       gameObject.GetComponent<HiddenScenePlayerController>().moveVelocity.y=0f;
         
        }

        if(viewPos.y<=0.105f && gameObject.GetComponent<HiddenScenePlayerController>().moveInput.y <0){
        gameObject.GetComponent<HiddenScenePlayerController>().moveInput.y=0f;
       gameObject.GetComponent<HiddenScenePlayerController>().moveVelocity.y=0f;
         
        }

        // The thresholds sit slightly inside the clamp, so the stop triggers just before the hard
        // limit. At x 0.065 with input -0.5, horizontal input and velocity become 0, while moving
        // right is still allowed.
        if(viewPos.x <= 0.07 && gameObject.GetComponent<HiddenScenePlayerController>().moveInput.x < 0){
        gameObject.GetComponent<HiddenScenePlayerController>().moveInput.x=0f;
       gameObject.GetComponent<HiddenScenePlayerController>().moveVelocity.x=0f;
         
        }


        if(viewPos.x >= 0.93 && gameObject.GetComponent<HiddenScenePlayerController>().moveInput.x >0){
        gameObject.GetComponent<HiddenScenePlayerController>().moveInput.x=0f;
       gameObject.GetComponent<HiddenScenePlayerController>().moveVelocity.x=0f;
         
        }
   
     }

    }
}

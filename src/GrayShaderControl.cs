/*
 * Runs a full-screen grayscale image effect whose strength follows the player's health. Update
 * computes grayScaleAmount. OnRenderImage passes that value to the shader as _LuminosityAmount
 * while blitting the frame. The material is created on first render and destroyed when the
 * component is disabled.
 */
using UnityEngine;

public class GrayShaderControl : MonoBehaviour {
 
    public Shader curShader;
    public float grayScaleAmount = 1;
    private Material curMaterial;
    public GameObject player;
 
    /// <summary>
    /// Builds the material from curShader on first access; HideAndDontSave keeps it out of the
    /// hierarchy and out of scene saving, which is why OnDisable destroys it by hand.
    /// </summary>
    public Material material
    {
        get
        {
            if (curMaterial == null)
            {
                curMaterial = new Material(curShader);
                curMaterial.hideFlags = HideFlags.HideAndDontSave;
            }            
            return curMaterial;
        }
    }

    void Start()
    {
        // Disabling the component also stops OnRenderImage, so on hardware lacking image effects
        // or shader support the frame renders without the effect.
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }
 
        if (curShader != null && !curShader.isSupported)
        {
            enabled = false;
        }
    }

void OnRenderImage(RenderTexture sourceTexture, RenderTexture destTexture)
    {
        if (curShader != null)
        {
            this.material.SetFloat("_LuminosityAmount", grayScaleAmount);
            Graphics.Blit(sourceTexture, destTexture, this.material);
        }
        else
        {
            // Without a shader the frame is copied unchanged, so the camera still receives an
            // image.
            Graphics.Blit(sourceTexture, destTexture);
        }
    }


    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            grayScaleAmount = Mathf.Clamp(grayScaleAmount, 0.0f, 1.0f);

            if (player.GetComponent<PlayerController>() != null)
            {
                float health = player.GetComponent<PlayerController>().currentHealth[player.GetComponent<PlayerController>().currentCharacterNumber] / player.GetComponent<PlayerController>().startingHealth[player.GetComponent<PlayerController>().currentCharacterNumber];
                // In single-player, below 30 percent health the amount is 0.85 times the missing
                // fraction; e.g. 0.2 health gives 0.85 - 0.17 = 0.68. At or above 30 percent no
                // gray is applied.
                if (health < 0.3)
                {
                    grayScaleAmount = 0.85f - 0.85f * (player.GetComponent<PlayerController>().currentHealth[player.GetComponent<PlayerController>().currentCharacterNumber] / player.GetComponent<PlayerController>().startingHealth[player.GetComponent<PlayerController>().currentCharacterNumber]);
                }
                else
                {
                    grayScaleAmount = 0;
                }
            }
            else if (player.GetComponent<MultiPlayerController>() != null)
            {
                // Multiplayer reads MPPlayerHealth and applies the same formula at every health
                // level, with no threshold.
                grayScaleAmount = 0.85f - 0.85f * (player.GetComponent<MPPlayerHealth>().currentHealth / player.GetComponent<MPPlayerHealth>().startingHealth[player.GetComponent<MPPlayerHealth>().currentCharacterNumber]);
            }
        }
    }

    void OnDisable()
    {
        if (curMaterial != null)
        {
            DestroyImmediate(curMaterial);
        }
    }
 
}

/*
 * Keeps a row of at most three shop buttons under this object. Each new button goes into the first
 * empty slot; when the first three slots are full, the oldest is destroyed and the rest shift
 * left.
 */
using UnityEngine;

public class BaseItemButtons : MonoBehaviour {

    public GameObject[] buttonContainer;

    public void AddBaseButton(GameObject baseButton)
    {
        for(int i = 0; i < buttonContainer.Length; i++)
        {
            if (buttonContainer[i] == null)
            {
                GameObject generateButton = Instantiate(baseButton);
                generateButton.transform.SetParent(gameObject.transform,false);
                buttonContainer[i] = generateButton;
                break;
            }
            else
            {
                // Reached only when slots 0 to 2 are all filled. With A, B, C held, A is
                // destroyed, leaving B, C, new.
                if( i == 2)
                {
                    GameObject generateButton = Instantiate(baseButton);
                    generateButton.transform.SetParent(gameObject.transform, false);
                    Destroy(buttonContainer[i-2]);
                    buttonContainer[i - 2] = buttonContainer[i - 1];
                    buttonContainer[i - 1] = buttonContainer[i];
                    buttonContainer[i] = generateButton;
                    break;
                }

            }

        }
    }
}

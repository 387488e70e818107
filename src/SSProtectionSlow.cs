/*
 * Trigger object that deactivates itself 5 seconds after an Enemy-tagged collider enters it.
 */
using UnityEngine;

public class SSProtectionSlow : MonoBehaviour
{

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy")
        {
            Invoke("DestroyProtection", 5f);
        }
    }

    private void DestroyProtection()
    {
        this.gameObject.SetActive(false);
    }
}

using UnityEngine;

public class ShadowSkill : MonoBehaviour
{
    public GameObject shadowCharacter;

    // Start is called before the first frame update
    void Start()
    {
     
    }

    // Update is called once per frame
    void Update()
    {
        // Spawns one shadow and then deactivates, so each enable gives exactly one copy.
        Instantiate(shadowCharacter, transform.position, transform.rotation);
        this.gameObject.SetActive(false);
    }
}

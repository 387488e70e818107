/*
 * Plays the assigned clip whenever the Button on the same object is clicked, using an AudioSource
 * added at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSound : MonoBehaviour
{
    public AudioClip sound;
    private Button button { get { return GetComponent<Button>(); } }
    private AudioSource source { get { return GetComponent<AudioSource>(); } }

    // Start is called before the first frame update
    void Start()
    {
        // The source property looks up the component on every access, so it returns null until
        // this line has run.
        gameObject.AddComponent<AudioSource>();
        source.clip = sound;
        source.playOnAwake = false;
        button.onClick.AddListener(() => PlaySound());
    }
    void PlaySound()
    {
        source.PlayOneShot(sound);
    }
}

using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

/// <summary>
/// Menu button that plays a click, then loads the start menu once the clip has ended.
/// </summary>
public class ButtonSound : MonoBehaviour
{
    public AudioClip sound; // The sound effect to play on button click
    private AudioSource audioSource;
    void Start()
    {
         audioSource = gameObject.AddComponent<AudioSource>();
        // A source added at runtime would not have played anyway; this keeps it explicit.
        audioSource.playOnAwake = false;
        audioSource.clip = sound;
    }
    public void PlaySoundAndChangeScene()
    {
        StartCoroutine(PlaySoundAndLoadScene());
    }

    private IEnumerator PlaySoundAndLoadScene()
    {
        audioSource.Play();

        // Wait until the sound has finished playing
        yield return new WaitForSeconds(audioSource.clip.length);

        // Change the scene
        SceneManager.LoadScene("startMenu");
    }
}

using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.SceneManagement;

public class menu : MonoBehaviour
{
      public AudioClip sound; // The sound effect to play on button click
    private AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
         audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
        audioSource.clip = sound;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     public void LoadScene(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }

     /// <summary>
     /// Entry point for UI buttons, which cannot start a coroutine themselves.
     /// </summary>
     public void PlaySoundAndChangeScene(string sceneName)
    {
        StartCoroutine(PlaySoundAndLoadScene(sceneName));
    }

    private IEnumerator PlaySoundAndLoadScene(string sceneName)
    {
        //reset all
         main.score = 0;
         main.live = 6;
        audioSource.Play();

        // Wait until the sound has finished playing
        yield return new WaitForSeconds(audioSource.clip.length);

        // Change the scene
        SceneManager.LoadScene(sceneName);
    }
}

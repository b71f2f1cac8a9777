/*
 * Copies main's static score and elapsed time into two UI Text fields every frame. A button press
 * plays a click sound and loads the startMenu scene once the clip has finished.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;


public class canvas : MonoBehaviour
{   public Text Stext;
  public Text timerText;
      public Button GobackB;
    public AudioClip sound; // The sound effect to play on button click
    private AudioSource audioSource;
    void Start()
    {
         // The AudioSource is added here, not looked up, and playOnAwake is cleared so the clip
         // plays only when asked.
         audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.playOnAwake = false;
        audioSource.clip = sound;
    }
    void Update(){
      Stext.text = main.score.ToString();
         UpdateTimerDisplay(main.elapsedTime);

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
     void UpdateTimerDisplay(float time)
    {
        int minutes = Mathf.FloorToInt(time / 60f);
        // Example: 125.7 seconds gives minutes 2 and seconds FloorToInt(5.7) = 5, shown as 02:05.
        int seconds = Mathf.FloorToInt(time % 60f);
        timerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
    }
}

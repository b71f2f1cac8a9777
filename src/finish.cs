using UnityEngine;
using UnityEngine.SceneManagement;

public class finish : MonoBehaviour
{
    public AudioClip sound;
    private AudioSource audioSource;
    // Start is called before the first frame update
    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
        audioSource.clip = sound;
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Fires for the car staying in the trigger and restarts the sound each physics step until
    /// the scene changes.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
      if (other.CompareTag("Car"))
      {
       audioSource.Play();
         // The delay is too short for the finish sound to be heard before loading.
         StartCoroutine(LoadSceneAfterDelay(0.01f));
      }
    }
    System.Collections.IEnumerator LoadSceneAfterDelay(float delay)
    {
        yield return new WaitForSeconds(delay);
        
      SceneManager.LoadScene("FinishS");
        
    }
}

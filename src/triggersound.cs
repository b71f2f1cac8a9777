/*
 * Plays its clip whenever a collider not tagged Finish enters this trigger, reusing an AudioSource
 * already on the object or adding one.
 */
using UnityEngine;

public class triggersound : MonoBehaviour
{
   public AudioClip sound;
    private AudioSource audioSource;
   void Start()
    {
       audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource =gameObject.AddComponent<AudioSource>();
        }
        audioSource.clip = sound;
    }
    private void OnTriggerEnter(Collider other)
    {
        if (!other.CompareTag("Finish"))
        {
         audioSource.Play(); 
        Debug.Log("triggerrrrr ");}
    }
}

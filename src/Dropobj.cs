/*
 * Moves a hazard along its local z axis, quickly until its world y reaches targetHeight and then
 * slowly until it is back at its start height, and takes a life from the car on contact. On a hit
 * it plays its clip, lowers main.live by one, sets the shared hitCooldown and moves the car to
 * targetPositionObject's position.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Dropobj : MonoBehaviour
{
    public float targetHeight = -0.5f;
    public float speed = 0.5f;
   
    private bool isDescending = true;
    private Vector3 initialPosition;
    public float DS = 10.0f;
    public float US = 2.0f;
    public GameObject targetPositionObject;
    public static int hitCooldown = 0;
         public AudioClip sound;
    private AudioSource audioSource;

    void Start()
    {
       initialPosition = transform.position;
   audioSource = GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = gameObject.AddComponent<AudioSource>();
        }
        audioSource.clip = sound;
    }

    void Update()
    {
        if (isDescending)
        {
           
            // DS and US set the two speeds: with the defaults the object moves at 0.5 * 10 = 5
            // units per second one way and 0.5 * 2 = 1 unit per second on the way back.
            transform.Translate(0, 0, -speed * DS * Time.deltaTime);
            
            // The move is along local z, but both turning points test world y, so the object's
            // orientation decides which way each phase goes.
            if (transform.position.y <= targetHeight)
            {
                isDescending = false;
            }
        }
        else
        {
          
            transform.Translate(0, 0, speed * US *Time.deltaTime);
           
            if (transform.position.y >= initialPosition.y)
            {
                isDescending = true;
            }
        }
    }

private void OnCollisionEnter(Collision collision)
    {
        // hitCooldown is shared: while it is 1, no hazard can take another life until carmove
        // clears it.
        if (collision.gameObject.CompareTag("Car")&& hitCooldown == 0)
        {
            audioSource.Play();
            main.live -=1;
           hitCooldown = 1;
           collision.gameObject.transform.position =targetPositionObject.transform.position;
        
        }
    }
}

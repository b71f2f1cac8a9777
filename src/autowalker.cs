/*
 * Walks a figure forward on its own, jumps when a forward ray finds something ahead while the
 * figure is grounded, and turns it round every 1500 frames. A hit from a car or bullet sets the
 * Animator's IsHit flag, which stops Update from doing anything, adds 100 to main.score once,
 * plays a sound and hides the object two seconds later.
 */
using System.Collections;
using UnityEngine;

public class autowalker : MonoBehaviour
{
    public float moveSpeed = 0.5f;
    public float jumpForce = 0.85f;
    public float detectionDistance = 0.3f;
    private Rigidbody rb;
    private Animator animator;
    private bool isGrounded;

    public float RayHeight = 0.1f;

    private float count;
    private int scoreCount = 0;
    public AudioClip sound;
    private AudioSource audioSource;

    void Start()
    {
        rb = GetComponent<Rigidbody>();
        animator = GetComponent<Animator>();
        audioSource = gameObject.AddComponent<AudioSource>();
        audioSource.clip = sound;
    }

    void Update()
    {
       if (animator.GetBool("IsHit")) // Stop moving if hit
        {
               return;
           }

        transform.Translate(Vector3.forward * moveSpeed * Time.deltaTime);

        Vector3 rayOrigin = transform.position + new Vector3(0, RayHeight, 0);
        RaycastHit hit;
        // isGrounded here still holds the previous frame's value, because it is only refreshed
        // further down; Jump tests it again before pushing.
        if (Physics.Raycast(new Ray(rayOrigin, transform.forward), out hit, detectionDistance) && isGrounded)
        {
            Jump();
        }
        Debug.DrawRay(rayOrigin, transform.forward * detectionDistance, Color.red);

        // Ground check: a ray cast 1.1 units straight down from the pivot.
        isGrounded = Physics.Raycast(transform.position, Vector3.down, 1.1f); 

        animator.SetFloat("Speed", moveSpeed);
        animator.SetBool("IsGrounded", isGrounded);

        // count is a float that goes up by 1 each frame; it still lands exactly on 1500, because
        // whole numbers this small are exact in float.
        if (count == 1500)
        {

            transform.Rotate(0, 180, 0);
            count = 0;

        }
        count++;
    }

    void Jump()
    {
        if (isGrounded)
        {
            // Clearing vertical velocity first gives every jump the same height, whatever the
            // figure's fall speed.
            rb.velocity = new Vector3(rb.velocity.x, 0, rb.velocity.z); 
            rb.AddForce(Vector3.up * jumpForce, ForceMode.Impulse);
            animator.SetTrigger("Jump");
        }
    }
    private void OnCollisionEnter(Collision collision)
    {

        if (collision.gameObject.CompareTag("Car") || collision.gameObject.CompareTag("Bullet"))
        {
            animator.SetBool("IsHit", true);

            StartCoroutine(HideAfterDelay(2f));
            // scoreCount keeps a figure from scoring more than once even if it is hit again during
            // the two second delay.
            if (scoreCount == 0)
            {
                audioSource.Play();
                main.score += 100;
                scoreCount = 1;
            }



        }
    }

    IEnumerator HideAfterDelay(float delay)
    {
        // Wait for the specified delay
        yield return new WaitForSeconds(delay);

        gameObject.SetActive(false);
    }
}

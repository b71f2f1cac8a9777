/*
 * Feeds the sine of elapsed seconds into the Animator's Time float each frame, so it swings
 * between -1 and 1.
 */
using UnityEngine;

public class AnimatorTimeC : MonoBehaviour
{
    private Animator animator;
    private float timer;

    void Start()
    {
       
        animator = GetComponent<Animator>();
        timer = 0.0f;
    }

    void Update()
    {
        timer += Time.deltaTime;
        float timeValue = Mathf.Sin(timer);
        animator.SetFloat("Time", timeValue);
    }
}

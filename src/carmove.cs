using UnityEngine;
using System.Collections;

/// <summary>
/// Player car controls; input is ignored while a hazard hit is being handled.
/// </summary>
public class carmove : MonoBehaviour
{
    private float mSpeed = 0.04f;
    private float rSpeed = 0.4f;

    void Start()
    {
        // Resets the time scale and the shared hazard flag when a scene starts, because statics
        // outlive scene loads.
        Time.timeScale = 1;
        Dropobj.hitCooldown = 0;
    }

    void Update()
    {
        if (Dropobj.hitCooldown == 0)
        {

            float h = Input.GetAxis("Horizontal");
            float v = Input.GetAxis("Vertical");

            transform.Translate(0, 0, mSpeed * v);

            if (v < 0)
            {
                // Steering is mirrored when reversing, so the wheel turn matches the direction of
                // travel.
                transform.Rotate(0, -rSpeed * h, 0);
            }
            else
                transform.Rotate(0, rSpeed * h, 0);
        }
        else
        {
            // This starts a new coroutine on every frame while hitCooldown is 1; the first to
            // finish clears it after one second.
            StartCoroutine(PauseForOneSecond());
        }
    }

    IEnumerator PauseForOneSecond()
    {
        yield return new WaitForSeconds(1);
        Dropobj.hitCooldown = 0;
        Debug.Log("Two seconds have passed.");
    }
}

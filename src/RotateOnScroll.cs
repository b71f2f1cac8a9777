/*
 * Turns the object about its own up axis by mouse wheel input, scaled by rotationSpeed, frame time
 * and a factor of 10.
 */
using UnityEngine;

public class RotateOnScroll : MonoBehaviour
{
    public float rotationSpeed = 2000f; 

    void Update()
    {
        float scroll = Input.GetAxis("Mouse ScrollWheel");

        if (scroll != 0)
        {
            float rotationAmount = scroll * rotationSpeed * Time.deltaTime * 10f; 
            transform.Rotate(Vector3.up, rotationAmount);
        }
    }
}

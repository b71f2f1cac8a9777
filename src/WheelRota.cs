/*
 * Spins the four assigned wheel transforms about their local x axis in step with the Vertical
 * input axis, at up to rotationSpeed degrees per second.
 */
using UnityEngine;

public class WheelRota : MonoBehaviour
{
    public Transform frontLeftWheel;
    public Transform frontRightWheel;
    public Transform rearLeftWheel;
    public Transform rearRightWheel;
    public float rotationSpeed = 1000f; // Degrees per second

    void Update()
    {
       
        float input = Input.GetAxis("Vertical");
        float rotationAmount = input * rotationSpeed * Time.deltaTime;

     
        RotateWheel(frontLeftWheel, rotationAmount);
        RotateWheel(frontRightWheel, rotationAmount);
        RotateWheel(rearLeftWheel, rotationAmount);
        RotateWheel(rearRightWheel, rotationAmount);
    }

    void RotateWheel(Transform wheel, float angle)
    {
        // An unassigned wheel is skipped, so any of the four slots may be left empty.
        if (wheel != null)
        {
            wheel.Rotate(Vector3.right, angle);
        }
    }
}

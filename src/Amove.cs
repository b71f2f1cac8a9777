/*
 * Walks the object back and forth along world x through its CharacterController, turning it round
 * every 1000 frames while a constant downward pull keeps it on the ground.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Amove : MonoBehaviour
{
    public float movespeed = 0.05f;
    public float gravity = 20.0f;

    private CharacterController controller;
    private Vector3 moveDirection = Vector3.zero;
     private int direction = 1;
      private int rot = 180;
      private int count;

    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    void Update()
    {
         // After 1000 Update calls the 180 degree turn and the sign flip happen together, so the
         // facing keeps matching the x direction.
         if (count == 1000)
        {
            transform.Rotate(0, rot, 0);
            direction *= -1;
            count =0;
        }
        moveDirection = new Vector3(direction*movespeed, 0, 0);
        moveDirection.y -= gravity;
        controller.Move(moveDirection);
        count ++;
    }
}

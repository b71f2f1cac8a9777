/*
 * Spawns a copy of the projectile at this object each time Fire1 is pressed and launches it along
 * local forward at speed. It also stops the copy from colliding with any collider under this
 * object's parent.
 */
using UnityEngine;

public class fire : MonoBehaviour
{
    public Rigidbody projectile;
    public float speed = 80;



    // Start is called before the first frame update
    void Start()
    {
   
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Fire1"))
        {
            Rigidbody shoot = Instantiate(projectile, transform.position, transform.rotation);
            shoot.velocity = transform.TransformDirection(new Vector3(0, 0, speed));
            IgnoreCollisionInSameParent(shoot);

        }
    }

void IgnoreCollisionInSameParent(Rigidbody shoot)
    {
        // A parent is required; GetComponentsInChildren also returns colliders on the parent
        // itself and on this object.
        Collider[] siblingColliders = transform.parent.GetComponentsInChildren<Collider>();
        Collider shootCollider = shoot.GetComponent<Collider>();

        foreach (Collider sibling in siblingColliders)
        {
            if (sibling != shootCollider)
            {
                Physics.IgnoreCollision(sibling, shootCollider);
            }
        }
    }

}

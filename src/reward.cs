using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Spinning pickup worth 1000 points, collected by anything that is not a bullet.
/// </summary>
public class reward : MonoBehaviour
{
    public float rotationSpeed = 50f;



    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
       transform.Rotate(0.3f, 0, 0.2f);
    }

    void OnTriggerStay(Collider other)
    {
        if (!other.gameObject.CompareTag("Bullet"))

        {
            // Deactivating right away stops a second OnTriggerStay from scoring again.
            gameObject.SetActive(false);
            main.score += 1000;
        }


    }
}

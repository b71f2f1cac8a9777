using UnityEngine;

/// <summary>
/// Any collision destroys this object.
/// </summary>
public class explo : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
     void OnCollisionEnter(Collision collision)
    {
        Destroy(gameObject);
    }
}

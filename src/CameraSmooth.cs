using UnityEngine;

public class CameraSmooth : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.W))
        {
            // Turns about the world up axis at 100 degrees per second while W is held.
            transform.Rotate(Vector3.up * 100 * Time.deltaTime);
        }
    }
}

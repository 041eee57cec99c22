using UnityEngine;

public class childCollision : MonoBehaviour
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
        // Passes a child collider's hits to the Person on the parent, which must exist.
        transform.parent.GetComponent<Person>().Collision(collision);
    }
}

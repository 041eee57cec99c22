using UnityEngine;

public class cameracentrescript : MonoBehaviour
{
    public GameObject CameraTarget;
    public float Camsmooth;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(CameraTarget != null)
        {
            transform.position = CameraTarget.transform.position;
            // The position snaps to the target every frame, and only the rotation is eased.
            // Camsmooth * deltaTime is the slerp fraction, so larger values turn faster.
            transform.rotation = Quaternion.Slerp(transform.rotation, CameraTarget.transform.rotation, Camsmooth * Time.deltaTime);
        }
    }
}

/*
 * Controls one infected person as a first-person shooter of sneeze balls. A left click spawns a
 * ball at the camera, aims it range units ahead, hides the crosshair and this person, and switches
 * the ambient and music tracks. When the ball finishes, it calls ReturnToView, which re-locks the
 * cursor and restores the audio and crosshair. ReturnToView also spends one sneeze from the shared
 * counter and, once none are left, hands back to MainScript to end the day. MainScript switches
 * between infected people through Enable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class ContagiousPerson : MonoBehaviour
{
    public float ballSpeed = 0.05f;
    public float range = 10;
    public bool medicated = false;
    public MusicChangeScript ambientswitch;
    public MusicChangeScript musicswitch;
    public MainScript main;
    public SneezeCount sneezecount;
    public AudioClip sneezeSound;
    public GameObject crosshair;
    public Camera fpc_camera;
    public FirstPersonController fpc;
    public GameObject sneezeBall;
    private GameObject crosshairCopy = null;

    /// <summary>
    /// Turns this script, the first-person controller and its camera on or off together. MainScript
    /// disables the previous person before enabling the next, so only one view is live.
    /// </summary>
    public void Enable(bool enable)
    {
        enabled = enable;
        fpc.enabled = enable;
        fpc_camera.gameObject.SetActive(enable);
    }

    void Start()
    {
        // Every collider on this object is switched off at Start. NotNull logs and skips the loop
        // when the array is null.
        Collider[] colliders = GetComponents<Collider>();
        if (colliders.NotNull("Contagious-person's colliders"))
        {
            foreach (Collider col in colliders)
            {
                col.enabled = false;
            }
        }
    }

    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            MouseClicked();
        }
        if (Input.GetKeyDown(KeyCode.M))
        {
            fpc.ResetCamera();
        }
    }

    void MouseClicked()
    {
        if (sneezeBall.NotNull("Sneeze Ball"))
        {
            if (fpc.NotNull("FirstPersonController"))
            {
                // The cursor is unlocked while the ball is in flight; ReturnToView locks it again.
                fpc.m_MouseLook.SetCursorLock(false);
            }
            GameObject newBall = Instantiate(sneezeBall);
            newBall.transform.position = fpc_camera.transform.position;
            // The ball takes the camera's yaw turned 180 degrees, with no pitch or roll. Since
            // sneeze_ball pushes along its local back axis when W is held, that push points along
            // the camera's forward.
            newBall.transform.eulerAngles = new Vector3(0, fpc_camera.transform.eulerAngles.y - 180f, 0);
            sneeze_ball ball = newBall.GetComponentInChildren<sneeze_ball>();
            if (ball.NotNull("Sneezeball script") && fpc_camera.NotNull("FirstPersonController's Camera"))
            {
                // The direction is position minus destination, with Y forced to 400. With an
                // identity transform at the origin and range 10, destination is (0,0,10) and the
                // direction is (0,400,-10).
                NEWVector3 trajectory = new NEWVector3(transform.position - destination){
                    Y = 400f
                };
                if (crosshair != null)
                {
                    // A copy of the crosshair marks the destination while the original is hidden;
                    // ReturnToView destroys the copy and shows the original again.
                    crosshairCopy = Instantiate(crosshair);
                    crosshairCopy.transform.position = destination;
                    crosshair.SetActive(false);
                }
                StartCoroutine(Sneeze());
                if (ambientswitch != null)
                {
                    ambientswitch.SwitchAudio("Whoosh");
                }
                if (musicswitch != null)
                {
                    musicswitch.SwitchAudio("Epic");
                }
                ball.Launch(destination, trajectory.NormalVector3, ballSpeed, this);
                // This person stays inactive until the ball calls ReturnToView.
                gameObject.SetActive(false);
            }
            else
            {
                // If the ball script or camera is missing, the spawned ball is removed rather than
                // left unlaunched.
                Destroy(newBall);
            }
        }
    }

    IEnumerator Sneeze()
    {
        float delay = 0;
        AudioSource a = GetComponent<AudioSource>();
        if (a != null)
        {
            if (sneezeSound != null)
            {
                // MouseClicked deactivates this object in the same frame, which would stop its own
                // AudioSource, so the clip plays from a one-shot source at this position.
                AudioSource.PlayClipAtPoint(sneezeSound, transform.position);
            }
        }
        yield return new WaitForSeconds(delay);
    }

    /// <summary>
    /// This is the local position moved range units along local z, passed through TransformVector,
    /// which applies rotation and scale but not translation.
    /// </summary>
    private Vector3 destination
    {
        get
        {
            return transform
                .TransformVector(
                    new Vector3(
                        transform.localPosition.x,
                        transform.localPosition.y,
                        transform.localPosition.z + range));
        }
    }

    public void ReturnToView()
    {
        // Locked first, so that GameOver or Win, reached through ReturnToSelection, leave it free.
        if (fpc.NotNull("FirstPersonController"))
        {
            fpc.m_MouseLook.SetCursorLock(true);
        }
        if (sneezecount != null)
        {
            sneezecount.SubtractCount();
            // With MaxSneezeCount 2, the first return leaves 1 and the second leaves 0, which ends
            // the day and selects a new contagion.
            if (sneezecount.Count < 1)
            {
                main.ReturnToSelection();
            }
        }
        if (ambientswitch != null)
        {
            ambientswitch.SwitchAudio("OfficeBackground");
        }
        if (musicswitch != null)
        {
            musicswitch.SwitchAudio("Spooky");
        }
        gameObject.SetActive(true);
        if (crosshairCopy != null)
        {
            Destroy(crosshairCopy);
            crosshair.SetActive(true);
        }
    }
}

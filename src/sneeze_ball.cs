/*
 * Steers a launched sneeze ball and ends its flight. Launch sets the velocity and the owning
 * ContagiousPerson; until then, Update and collisions do nothing. A and D turn the ball about y,
 * and W and S push it while its speed is under maxSpeed. Fans push it down and vents push it up.
 * The first collision after launch hides it, plays a random splat clip and runs the splat effect.
 * It then calls the owner's ReturnToView and destroys itself.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class sneeze_ball : MonoBehaviour
{
    public float rotationSpeed = 40;
    public float forwardsbackwardsspeed = 40;
    public GameObject splatEffect;
    public Renderer sneezeRenderer;
    public KeyCode leftKey = KeyCode.A;
    public KeyCode rightKey = KeyCode.D;
    /// <summary>
    /// Only the W and S forces are held back by this cap; gravity and trigger impulses are not.
    /// </summary>
    public float maxSpeed = 20;
    public AudioClip[] splats;
    
    private bool move = false;
    private bool splatted = false;

    public float fanforce = 10;
    public float ventforce = 5;

    private Rigidbody body;
    private Vector3 originalVelocity;

    private ContagiousPerson cp;

    // Start is called before the first frame update
    void Start()
    {

    }

    private float rX
    {
        get
        {
            return transform.eulerAngles.x;
        }
    }

    private float rY
    {
        get
        {
            return transform.eulerAngles.y;
        }
    }

    private float rZ
    {
        get
        {
            return transform.eulerAngles.z;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (move)
        {
            float rotateAmount = rotationSpeed * Time.deltaTime;

            if (Input.GetKey(leftKey))
            {
                // If both turn keys are held, the left key wins.
                Rotate(-rotateAmount);
            }
            else if (Input.GetKey(rightKey))
            {
                Rotate(rotateAmount);
            }

            // Local back is the camera's forward, because ContagiousPerson spawns the ball turned
            // 180 degrees.
            if (Input.GetKey(KeyCode.W))
                if (body.velocity.magnitude < maxSpeed)
                    body.AddRelativeForce(Vector3.back * forwardsbackwardsspeed * Time.deltaTime);
            
            if (Input.GetKey(KeyCode.S))
                if (body.velocity.magnitude < maxSpeed)
                    body.AddRelativeForce(Vector3.forward * forwardsbackwardsspeed * Time.deltaTime);
        }
    }

    void Rotate(float amount)
    {
        // Only yaw changes; the x and z Euler angles are written back as read.
        transform.eulerAngles = new Vector3(rX, rY + amount, rZ);
    }

    void OnCollisionEnter(Collision collision)
    {
        // A collision before Launch (cp still null), or after the first one has started the
        // splat, is ignored.
        if (cp != null && !splatted)
        {
            splatted = true;
            if (sneezeRenderer.NotNull())
            {
                sneezeRenderer.enabled = false;
            }
            StartCoroutine(Splat());
        }
    }

    IEnumerator Splat()
    {
        float time = 0;
        if (splats != null)
        {
            if (splats.Length > 0)
            {
                AudioClip c = splats.RandomElement();
                AudioSource source = GetComponent<AudioSource>();
                if (source != null)
                {
                    // The wait equals the clip length only when an AudioSource exists; otherwise
                    // the splat effect runs at once.
                    time = c.length;
                    source.clip = c;
                    source.Play();
                }
            }
        }
        yield return new WaitForSeconds(time);
        if (splatEffect != null)
        {
            SplatEffect se = splatEffect.GetComponent<SplatEffect>();
            if (se.NotNull("Splat effect script"))
            {
                yield return se.Splat();
            }
        }
        // The owner is reactivated and its sneeze count updated before the ball removes itself.
        cp.ReturnToView();
        Destroy(gameObject);
    }

    public void Launch(Vector3 destination, Vector3 direction, float desiredSpeed, ContagiousPerson person)
    {
        // With ContagiousPerson's direction (0,400,-10) and speed 0.05, the starting velocity is
        // (0,20,-0.5).
        originalVelocity = direction * desiredSpeed;
        cp = person;
        move = true;
        body = GetComponent<Rigidbody>();
        if (body.NotNull("The rigidbody of the sneeze ball."))
        {
            body.velocity = originalVelocity;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.GameObjectIs(TAG.fan))
        {
            // Each entry into a fan or vent trigger applies a single impulse: fanforce downward,
            // ventforce upward.
            body.AddForce(Vector3.down * fanforce, ForceMode.Impulse);
        }
        if (other.gameObject.GameObjectIs(TAG.vent))
        {
            body.AddForce(Vector3.up * ventforce, ForceMode.Impulse);
        }
    }
}

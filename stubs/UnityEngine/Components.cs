// Stand-in for the Unity engine: the components the scripts use, without a renderer, a physics
// solver or sound; the engine's frame moves each Rigidbody and the host reports collisions.
using System;

namespace UnityEngine
{
    public enum ForceMode
    {
        Force,
        Impulse
    }

    /// <summary>
    /// Mass 1: a force adds force·dt to the velocity, an impulse adds itself.
    /// </summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;

        public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
        }

        public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force)
        {
            AddForce(transform.rotation * force, mode);
        }
    }

    public class Collider : Behaviour
    {
    }

    public class Renderer : Behaviour
    {
    }

    public class Camera : Behaviour
    {
    }

    public class Collision
    {
        public Collision(GameObject other)
        {
            gameObject = other;
        }

        public GameObject gameObject { get; }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    /// <summary>
    /// Play prints the clip's name; the clip plays for its length while the source is enabled and
    /// its object active.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        private float end;

        public bool isPlaying => enabled && gameObject.activeInHierarchy && Time.time < end;

        public void Play()
        {
            end = Time.time + clip.length;
            Console.WriteLine(gameObject.name + " plays " + clip.name);
        }

        public void Stop()
        {
            end = 0;
        }

        /// <summary>
        /// Plays the clip from a new object at the position; the object stays until the scene goes.
        /// </summary>
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            AudioSource source = new GameObject("One shot audio").AddComponent<AudioSource>();
            source.transform.position = position;
            source.clip = clip;
            source.Play();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }
}

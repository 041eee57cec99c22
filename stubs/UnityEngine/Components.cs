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

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play()
        {
            Console.WriteLine(gameObject.name + " plays " + clip.name);
        }

        /// <summary>
        /// No sound is played here, so there is nothing to stop.
        /// </summary>
        public void Stop()
        {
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

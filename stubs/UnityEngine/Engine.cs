// Stand-in for the Unity engine: the frame the host plays, its scene table, and input, time, log,
// cursor and scene loading.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: it fills the scene table with the code that builds each scene and plays
    /// one frame a call.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static string scene;
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static string pending;
        internal static int frame;

        /// <summary>
        /// Start, Update, coroutines, Rigidbody motion, Destroy, then a pending scene load.
        /// </summary>
        public static void Frame(params KeyCode[] held)
        {
            frame++;
            Input.previous = Input.held;
            Input.held = new HashSet<KeyCode>(held);
            MonoBehaviour[] behaviours = Running<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Call("Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(b => b.enabled && b.gameObject.activeInHierarchy))
            {
                behaviour.Call("Update");
            }
            foreach (Coroutine coroutine in coroutines.ToArray().Where(c => c.Alive && c.Ready))
            {
                coroutine.Step();
            }
            coroutines.RemoveAll(c => !c.Alive);
            foreach (Rigidbody body in Running<Rigidbody>())
            {
                body.velocity += Vector3.down * 9.81f * Time.deltaTime;
                body.transform.position += body.velocity * Time.deltaTime;
            }
            destroyed.ForEach(Remove);
            destroyed.Clear();
            if (pending != null)
            {
                objects.Clear();
                coroutines.Clear();
                scene = pending;
                pending = null;
                scenes[scene]();
            }
        }

        private static T[] Running<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<T>()).Where(c => !(c is Behaviour b) || b.enabled).ToArray();

        private static void Remove(GameObject gameObject)
        {
            gameObject.SetActive(false);
            objects.Remove(gameObject);
            foreach (Transform child in gameObject.transform.children)
            {
                Remove(child.gameObject);
            }
        }
    }

    public enum KeyCode
    {
        A,
        D,
        M,
        S,
        W,
        LeftControl,
        LeftAlt,
        Mouse0,
        Mouse1
    }

    /// <summary>
    /// The keys and mouse buttons held this frame, as the host played it.
    /// </summary>
    public static class Input
    {
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), previous = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode key) => held.Contains(key);

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !previous.Contains(key);

        public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
    }

    public static class Time
    {
        public static float deltaTime => 0.02f;

        public static float time => Engine.frame * deltaTime;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogFormat(string format, params object[] args)
        {
            Console.WriteLine(format, args);
        }
    }

    public enum CursorLockMode
    {
        None,
        Locked
    }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }

    public static class Application
    {
        public static bool CanStreamedLevelBeLoaded(string levelName) => Engine.scenes.ContainsKey(levelName);
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// At the end of the frame every object of the scene goes and the named scene is built anew.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.pending = sceneName;
        }
    }
}

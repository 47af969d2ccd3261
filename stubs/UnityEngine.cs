// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEngine.Advertisements): only the members that src/ and the example call. It does the
// engine's part the scripts rest on: the scene's objects, Find, SendMessage, frames with Start and
// Update, and coroutines started by name that wait in scaled time. Nothing is drawn or simulated.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: the loaded scene's objects and the frame loop.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static double time;

        /// <summary>Unloads the scene: its objects and their coroutines are gone.</summary>
        public static void Clear()
        {
            scene.Clear();
            coroutines.Clear();
        }

        /// <summary>
        /// Runs one frame of the given length: Start once on each enabled behaviour of an active
        /// object, then their Update, then the coroutines whose wait is over.
        /// </summary>
        public static void RunFrame(float length)
        {
            Time.deltaTime = length * Time.timeScale;
            time += Time.deltaTime;
            foreach (var behaviour in Running())
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Message("Start", null);
                }
            foreach (var behaviour in Running())
                behaviour.Message("Update", null);
            foreach (var coroutine in coroutines.ToArray())
                if (time >= coroutine.resumeAt - 1e-6)
                    coroutine.Step();
        }

        static List<MonoBehaviour> Running()
        {
            var running = new List<MonoBehaviour>();
            foreach (var gameObject in scene.ToArray())
                if (gameObject.activeSelf)
                    foreach (var component in gameObject.components)
                        if (component is MonoBehaviour behaviour && behaviour.enabled)
                            running.Add(behaviour);
            return running;
        }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.scene.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            (component as MonoBehaviour)?.Message("Awake", null);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            foreach (var component in components)
                if (component is T found)
                    return found;
            return null;
        }

        /// <summary>The first active object of that name in the scene, or null.</summary>
        public static GameObject Find(string name)
        {
            return Engine.scene.Find(g => g.activeSelf && g.name == name);
        }

        /// <summary>Calls the method of that name, private ones too, on each behaviour here.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var component in components.ToArray())
                (component as MonoBehaviour)?.Message(methodName, value);
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        internal void Message(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return;
            var result = method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            if (result is IEnumerator routine)
                new Coroutine(routine).Step();
        }

        /// <summary>Runs the coroutine of that name at once up to its first yield.</summary>
        public void StartCoroutine(string methodName, object value)
        {
            Message(methodName, value);
        }
    }

    internal class Coroutine
    {
        readonly IEnumerator routine;
        internal double resumeAt;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        internal void Step()
        {
            Engine.coroutines.Remove(this);
            if (!routine.MoveNext())
                return;
            resumeAt = Engine.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            Engine.coroutines.Add(this);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Transform parent;

        /// <summary>The child of that name, active or not, or null.</summary>
        public Transform Find(string name)
        {
            return Engine.scene.Find(g => g.transform.parent == this && g.name == name)?.transform;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    /// <summary>Nothing here rotates, so a rotation holds nothing.</summary>
    public struct Quaternion
    {
        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion();
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class Collider : Component
    {
    }

    public class Renderer : Component
    {
    }

    /// <summary>Kept in memory for the run; a missing key reads 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public enum ScreenOrientation
    {
        Landscape
    }

    public static class Screen
    {
        public static ScreenOrientation orientation;
    }

    public static class Application
    {
        /// <summary>Opens nothing: prints the address it would open.</summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }
}

namespace UnityEngine.UI
{
    public class Slider : Behaviour
    {
        public float value;
    }

    public class Text : Component
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene last asked for, by name or index, for the host to load.</summary>
        public static string sceneToLoad;

        public static void LoadScene(string sceneName) => sceneToLoad = sceneName;
        public static void LoadScene(int sceneBuildIndex) => sceneToLoad = "" + sceneBuildIndex;
    }
}

namespace UnityEngine.Advertisements
{
}

// Stand-in for the Unity engine (UnityEngine, .AI, .UI, .SceneManagement): only what the scripts,
// the example and the tests call. Nothing is drawn or heard; Engine.Run plays the frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Copies only the name with "(Clone)" and the given position and rotation, with no
        /// components, tag or children, unlike Unity's Instantiate, which clones the whole object.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class GameObject : Object
    {
        /// <summary>
        /// Any string may be set as a tag here, whereas Unity throws for a tag not defined in the
        /// project.
        /// </summary>
        public string tag = "Untagged";
        public Transform transform;
        public List<Component> components = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.Objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { active = value; }

        public T GetComponent<T>() where T : class
        {
            foreach (Component c in components) if (c is T found) return found;
            return null;
        }

        /// <summary>
        /// No Awake or OnEnable is called here, whereas Unity calls Awake at once for an active
        /// object; in this stub, Start on the next frame is the first call.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        public static GameObject Find(string name) => Engine.Objects.Find(o => o.activeInHierarchy && o.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => Engine.Objects.Find(o => o.activeInHierarchy && o.tag == tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.Objects.FindAll(o => o.activeInHierarchy && o.tag == tag).ToArray();
    }

    // A child does not move with its parent.
    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        Transform parentTransform;
        List<Transform> children = new List<Transform>();

        public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation.eulerAngles = value; }
        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
        public Transform GetChild(int index) => children[index];
        public void LookAt(Vector3 worldPosition) { rotation = Quaternion.LookRotation(worldPosition - position); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return MathF.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public override string ToString() => FormattableString.Invariant($"({x:0.0}, {y:0.0}, {z:0.0})");
    }

    // Keeps Euler angles in degrees, and turns about the vertical axis only.
    public struct Quaternion
    {
        public Vector3 eulerAngles;
        public static Quaternion LookRotation(Vector3 forward) => new Quaternion { eulerAngles = new Vector3(0, MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI, 0) };
        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta) =>
            new Quaternion { eulerAngles = Vector3.Lerp(from.eulerAngles, to.eulerAngles, maxDegreesDelta / Vector3.Distance(from.eulerAngles, to.eulerAngles)) };
    }

    public static class Time { public static float time, deltaTime, timeScale = 1; }

    public static class Random
    {
        static System.Random generator = new System.Random();
        public static int Range(int min, int max) => generator.Next(min, max);
        public static float value => (float)generator.NextDouble();
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory and for ints only, where Unity also stores floats and strings
        /// and saves them between runs.
        /// </summary>
        static Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Screen { public static int sleepTimeout; }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Only logs the address, whereas Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(int index) { SceneManager.LoadScene(index); }
        public static AsyncOperation LoadLevelAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation { sceneName = sceneName };
            Engine.Loads.Add(operation);
            return operation;
        }
    }

    // The scene comes in at the end of the first frame in which allowSceneActivation is true.
    public class AsyncOperation
    {
        public string sceneName;
        public bool allowSceneActivation = true;
    }

    public class Animator : Component
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { parameters[name] = value; }
        /// <summary>
        /// The trigger stays set until overwritten, unlike Unity, where a transition that uses it
        /// resets it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; }
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    public class AudioClip : Object { public float length; }

    public class AudioSource : Component
    {
        public AudioClip clip, lastPlayed;
        public float volume = 1;
        public bool isPlaying;
        /// <summary>
        /// isPlaying stays true until Stop whatever the clip's length, whereas in Unity it turns
        /// false when the clip ends.
        /// </summary>
        public void Play() { lastPlayed = clip; isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { lastPlayed = clip; }
    }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class MonoBehaviour : Component
    {
        class Timer { public string method; public IEnumerator routine; public float at, rate; public int frame; }
        List<Timer> routines = new List<Timer>(), invokes = new List<Timer>();
        bool started;

        public static void print(object message) { Debug.Log(message); }

        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Call(methodName)); }
        public void StartCoroutine(IEnumerator routine)
        {
            Timer timer = new Timer { routine = routine };
            if (Step(timer)) routines.Add(timer);
        }
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            invokes.Add(new Timer { method = methodName, at = Time.time + time, rate = repeatRate });
        }
        public void CancelInvoke(string methodName) { invokes.RemoveAll(t => t.method == methodName); }

        object Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);

        static bool Step(Timer timer)
        {
            if (!timer.routine.MoveNext()) return false;
            timer.frame = Engine.Frame;
            timer.at = Time.time + (timer.routine.Current is WaitForSeconds wait ? wait.seconds : 0);
            return true;
        }

        internal void Begin() { if (!started) { started = true; Call("Start"); } }
        internal void Tick() { Call("Update"); }
        internal void RunTimers()
        {
            foreach (Timer t in invokes.ToArray())
                if (Time.time >= t.at) { t.at += t.rate; Call(t.method); }
            foreach (Timer t in routines.ToArray())
                if (Engine.Frame > t.frame && Time.time >= t.at && !Step(t)) routines.Remove(t);
        }
    }

    // The engine's own part: frames of 0.1 s over the active objects: Start, Update, invokes, coroutines.
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject>();
        public static List<AsyncOperation> Loads = new List<AsyncOperation>();
        public static int Frame;
        static double clock;

        public static void Run(float seconds)
        {
            for (int n = (int)Math.Round(seconds / 0.1); n > 0; n--)
            {
                Frame++;
                Time.deltaTime = 0.1f * Time.timeScale;
                clock += Time.deltaTime;
                Time.time = (float)clock;
                foreach (MonoBehaviour b in Behaviours()) b.Begin();
                foreach (MonoBehaviour b in Behaviours()) b.Tick();
                foreach (MonoBehaviour b in Behaviours()) b.RunTimers();
                foreach (AsyncOperation operation in Loads.ToArray())
                {
                    if (!operation.allowSceneActivation) continue;
                    Loads.Remove(operation);
                    SceneManager.LoadScene(operation.sceneName);
                }
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> found = new List<MonoBehaviour>();
            foreach (GameObject o in Objects.ToArray())
                if (o.activeInHierarchy) foreach (Component c in o.components) if (c is MonoBehaviour b) found.Add(b);
            return found;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    // Loading a scene drops the current scene's objects.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.Objects.Clear();
            Debug.Log("Scene loaded: " + sceneName);
        }
        public static void LoadScene(int sceneBuildIndex) { LoadScene(sceneBuildIndex.ToString()); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.AI
{
    // Moves its transform straight toward the destination at speed each frame while not stopped.
    public class NavMeshAgent : MonoBehaviour
    {
        /// <summary>
        /// stoppingDistance is never read, so the agent goes right onto the destination, where
        /// Unity's agent stops that far short of it.
        /// </summary>
        public float speed = 3.5f, stoppingDistance;
        Vector3? destination;
        bool isStopped;
        public void SetDestination(Vector3 target) { destination = target; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        void Update()
        {
            if (destination == null || isStopped) return;
            Vector3 target = destination.Value;
            transform.position = Vector3.Lerp(transform.position, target, speed * Time.deltaTime / Vector3.Distance(transform.position, target));
        }
    }
}

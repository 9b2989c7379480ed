// Stand-in for the Unity engine, which runs only inside its editor and player: the members that the
// scripts, the start and the tests call, with Engine, a small frame loop that plays the engine's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Component
    {
        public GameObject gameObject;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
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

        public static void print(object message)
        {
            Console.WriteLine(message);
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Resume(routine);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Later(time, () => Engine.Send(this, methodName));
        }
    }

    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;
        public List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        /// <summary>
        /// Takes a component whose fields are already wired, as a scene file would give it, then runs
        /// its Awake and, on an active object, its OnEnable.
        /// </summary>
        public T AddComponent<T>(T component) where T : Component
        {
            component.gameObject = this;
            components.Add(component);
            Engine.Send(component, "Awake");
            if (activeSelf)
            {
                Engine.Send(component, "OnEnable");
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            bool enabling = value && !activeSelf;
            activeSelf = value;
            if (enabling)
            {
                SendMessage("OnEnable", null);
            }
        }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component component in components.ToList())
            {
                Engine.Send(component, methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;

        /// <summary>
        /// No rotation is kept: nothing reads it.
        /// </summary>
        public void LookAt(Transform target)
        {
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

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float length = way.magnitude;
            if (length <= maxDistanceDelta)
            {
                return target;
            }
            float part = maxDistanceDelta / length;
            return new Vector3(current.x + way.x * part, current.y + way.y * part, current.z + way.z * part);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0}, {2:0.0})", x, y, z);
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    /// <summary>
    /// Keeps its ints in a plain file in the working directory; a missing key reads 0.
    /// </summary>
    public static class PlayerPrefs
    {
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> ints;

        static Dictionary<string, int> Ints()
        {
            if (ints == null)
            {
                ints = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
            }
            return ints;
        }

        public static int GetInt(string key)
        {
            int value;
            Ints().TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            Ints()[key] = value;
            File.WriteAllLines(file, ints.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            ints = new Dictionary<string, int>();
            File.Delete(file);
        }
    }

    public static class Application
    {
        static readonly string[] scenesInBuild = { "main_menu", "Game" };

        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(scenesInBuild[index]);
        }

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Quit");
            Engine.quit = true;
        }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1;
    }

    public class Canvas : Behaviour
    {
    }

    public class Collider : Component
    {
    }

    public class HideInInspector : Attribute
    {
    }

    /// <summary>
    /// Not Unity's API: the engine's part. It holds the scene's objects and its clock, and runs the
    /// frames: Start once before a behaviour's first Update, then Update, on active objects, then the
    /// coroutines and invokes whose time has come, and at the end a scene swap that was asked for.
    /// </summary>
    public static class Engine
    {
        const long frameMs = 20;
        public static List<GameObject> objects = new List<GameObject>();
        public static string scene;
        public static Action<string> build;
        public static bool quit;
        internal static string next;
        static long now;
        static List<KeyValuePair<long, Action>> later = new List<KeyValuePair<long, Action>>();

        /// <summary>
        /// Destroys the current objects, dropping their pending coroutines and invokes, and has build
        /// make the scene of that name.
        /// </summary>
        public static void Load(string name)
        {
            foreach (Component component in objects.SelectMany(o => o.components).ToList())
            {
                Send(component, "OnDestroy");
            }
            objects.Clear();
            later.Clear();
            next = null;
            scene = name;
            build(name);
        }

        /// <summary>
        /// Runs one frame; true when it ended by loading another scene.
        /// </summary>
        public static bool Frame()
        {
            now += frameMs;
            Time.deltaTime = frameMs / 1000f * Time.timeScale;
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                Send(behaviour, "Update");
            }
            foreach (var job in later.Where(j => j.Key <= now).ToList())
            {
                later.Remove(job);
                job.Value();
            }
            if (next == null)
            {
                return false;
            }
            Load(next);
            return true;
        }

        public static void Run(float seconds)
        {
            for (long ms = 0; ms < Ms(seconds); ms += frameMs)
            {
                Frame();
            }
        }

        static List<MonoBehaviour> Behaviours()
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        static long Ms(float seconds)
        {
            return (long)Math.Round(seconds * 1000);
        }

        internal static void Later(float seconds, Action job)
        {
            later.Add(new KeyValuePair<long, Action>(now + Ms(seconds), job));
        }

        internal static void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                WaitForSeconds wait = routine.Current as WaitForSeconds;
                Later(wait == null ? 0 : wait.seconds, () => Resume(routine));
            }
        }

        /// <summary>
        /// Calls a component's method by name, public or not, with as many of args as it takes; an
        /// exception is printed, as the engine's console would, and the frame goes on.
        /// </summary>
        public static void Send(Component component, string methodName, params object[] args)
        {
            MethodInfo method = component.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(component, args.Take(method.GetParameters().Length).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message);
            }
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public float fillAmount = 1;
        public bool raycastTarget = true;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The swap happens at the end of the frame, in Engine.Frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.next = sceneName;
        }
    }
}

namespace UnityEngine.AI
{
    /// <summary>
    /// No navigation mesh: the agent walks straight toward destination at speed, once a frame.
    /// </summary>
    public class NavMeshAgent : MonoBehaviour
    {
        public Vector3 destination;
        public float speed = 3.5f;

        void Update()
        {
            transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
        }
    }
}

// Stand-in for the Unity engine: not Unity's code. A plain version of only the members that src/Assets calls,
// plus what example/ needs to build scenes and run frames (Engine, SceneManager.Register). Objects, tags, active
// state, frames, timers, 2D motion, trigger overlap and PlayerPrefs do their work for real; there is no renderer,
// sound device or browser, so animations, sounds and URLs print one line each of what they were asked.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            var source = original as GameObject ?? ((Component)(Object)original).gameObject;
            var copy = source.Clone(null);
            return original is GameObject ? (T)(Object)copy : (T)(Object)copy.components[source.components.IndexOf((Component)(Object)original)];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            var copy = Instantiate(original);
            var transform = copy as Transform ?? ((GameObject)(Object)copy).transform;
            transform.position = position;
            transform.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Unlike Unity, which defers destruction to the end of the frame, accepts components too
        /// and calls OnDestroy on the object's scripts, this stub removes a GameObject and its
        /// children from the scene at once, sends no OnDestroy, and fails its cast for a component.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).Remove();
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (inScene) scene.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>
        /// Only the flag changes here, where Unity would also send OnEnable or OnDisable to the
        /// object's scripts.
        /// </summary>
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            copy.transform.parent = parent;
            foreach (var component in components.Where(c => !(c is Transform)))
            {
                var copied = component.Copy();
                copied.gameObject = copy;
                copy.components.Add(copied);
            }
            foreach (var child in transform.children) child.gameObject.Clone(copy.transform);
            return copy;
        }

        internal void Remove()
        {
            scene.Remove(this);
            foreach (var child in transform.children) child.gameObject.Remove();
        }

        internal IEnumerable<T> InChildren<T>() =>
            components.OfType<T>().Concat(transform.children.Where(c => c.gameObject.activeInHierarchy).SelectMany(c => c.gameObject.InChildren<T>()));
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T[] GetComponentsInChildren<T>() => gameObject.InChildren<T>().ToArray();

        /// <summary>
        /// A shallow copy: fields that point at objects of the source still point at them, whereas
        /// Unity's Instantiate remaps references within the copied hierarchy to the new copies.
        /// </summary>
        internal Component Copy() => (Component)MemberwiseClone();
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invoke { behaviour = this, method = methodName, due = Engine.time + time, rate = repeatRate });

        // Unity finds a message by its name, private ones included, and logs what it throws.
        internal void Send(string message, params object[] args)
        {
            var method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try { method?.Invoke(this, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    // A rotation kept as its Euler angles: nothing here turns anything.
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
    }

    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime => Engine.Step * timeScale;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        // min inclusive, max exclusive; with min above max, a value from max to min.
        public static int Range(int min, int max) => (int)Math.Floor(min + random.NextDouble() * (max - min));
    }

    // The saved game: a plain key=value file, read at first use and written on each SetInt.
    public static class PlayerPrefs
    {
        static string file = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static Dictionary<string, int> prefs;

        public static string path { get => file; set { file = value; prefs = null; } }

        static Dictionary<string, int> Prefs => prefs ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out var value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A box of the given size around its object's position.
    public class Collider2D : Component
    {
        public Vector2 size = new Vector2(1, 1);

        /// <summary>
        /// Any two overlapping boxes count as a trigger contact in this stub, whereas Unity needs a
        /// trigger collider and a Rigidbody2D in the pair.
        /// </summary>
        internal bool Touches(Collider2D other) =>
            Math.Abs(transform.position.x - other.transform.position.x) * 2 < size.x + other.size.x &&
            Math.Abs(transform.position.y - other.transform.position.y) * 2 < size.y + other.size.y;
    }

    public class Animator : Component
    {
        public void SetTrigger(string name) => Console.WriteLine($"[animation] {gameObject.name}: {name}");
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        /// <summary>
        /// volumeScale is ignored here, where Unity scales the clip's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => Console.WriteLine($"[sound] {clip.name}");
    }

    public static class Application
    {
        public static void OpenURL(string url) => Console.WriteLine($"[url] {url}");
    }

    public static class Debug
    {
        public static void LogException(Exception exception) => Console.WriteLine($"[exception] {exception}");
    }

    // Unity's own part, which the host drives: prefabs, the scene's objects, and the frame loop.
    public static class Engine
    {
        public const float Step = 0.02f;
        internal static double time;
        internal static readonly List<Invoke> invokes = new List<Invoke>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal class Invoke
        {
            public MonoBehaviour behaviour;
            public string method;
            public double due;
            public float rate;
        }

        // A GameObject kept outside the scene, to be cloned by Instantiate.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static IReadOnlyList<GameObject> Objects => GameObject.scene;

        public static void Frame()
        {
            SceneManager.LoadPending();
            foreach (var behaviour in Active<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                behaviour.Send("Start");
            }
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
                Physics();
            }
            Send("Update");
            invokes.RemoveAll(i => !GameObject.scene.Contains(i.behaviour.gameObject));
            // An invoke runs in the frame nearest its time.
            foreach (var invoke in invokes.Where(i => i.due < time + Step / 2).ToList())
            {
                invoke.due += invoke.rate;
                invoke.behaviour.Send(invoke.method);
            }
            time += Time.deltaTime;
        }

        // The scene unloads: its objects are destroyed, and each script that has started is told.
        internal static void Clear()
        {
            foreach (var behaviour in GameObject.scene.SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(b => b.started).ToList())
                behaviour.Send("OnDestroy");
            GameObject.scene.Clear();
            invokes.Clear();
        }

        static List<T> Active<T>() => GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

        static void Send(string message)
        {
            foreach (var behaviour in Active<MonoBehaviour>())
                if (behaviour.gameObject.activeInHierarchy) behaviour.Send(message);
        }

        static void Physics()
        {
            // Bodies move only by the velocity set on them, with no gravity, which Unity applies
            // to a dynamic Rigidbody2D by default.
            foreach (var body in Active<Rigidbody2D>())
                body.transform.position += new Vector3(body.velocity.x, body.velocity.y, 0) * Time.deltaTime;
            var colliders = Active<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Touches(colliders[j])) now.Add((colliders[i], colliders[j]));
            foreach (var (a, b) in now.Where(pair => !touching.Contains(pair)).ToList())
            {
                Enter(a, b);
                Enter(b, a);
            }
            touching = now;
        }

        static void Enter(Collider2D self, Collider2D other)
        {
            foreach (var behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
                if (self.gameObject.activeInHierarchy && other.gameObject.activeInHierarchy) behaviour.Send("OnTriggerEnter2D", other);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static string pending;
        static Scene active;

        // The host registers what makes each scene's objects, as a scene file would.
        public static void Register(string sceneName, Action build) => builders[sceneName] = build;

        public static void LoadScene(string sceneName) => pending = sceneName;

        public static Scene GetActiveScene() => active;

        internal static void LoadPending()
        {
            if (pending == null) return;
            if (builders.TryGetValue(pending, out var build))
            {
                Engine.Clear();
                active = new Scene { name = pending };
                build();
            }
            else Console.WriteLine($"[scene] no scene named {pending}");
            pending = null;
        }
    }
}

// Only named by `using` in Armory: nothing in them is called, but a namespace with no type in it is not seen
// from another assembly, so each holds one internal placeholder.
namespace UnityEngine.Advertisements { static class Advertisement { } }
namespace UnityEngine.Purchasing { static class Purchasing { } }

// Stand-in for the Unity engine (namespace UnityEngine): a plain C# replacement for the scene
// objects, components, time, input, saved preferences and the frame loop that the game's scripts
// use. It draws nothing. The host (example/ or a test) drives it through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    /// <summary>
    /// The host's side of the engine: it runs frames, presses keys, loads scenes by name through
    /// SceneLoader, and records a call to Application.Quit.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static Action<string> SceneLoader;
        public static bool QuitRequested;
        internal static string levelToLoad;
        internal static int frame;
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly List<Routine> routines = new List<Routine>();
        static List<Action> endOfFrame = new List<Action>();
        static readonly List<GameObject> destroyed = new List<GameObject>();

        /// <summary>The key reads as down during the next frame only.</summary>
        public static void Press(KeyCode key) => keysPressed.Add(key);

        /// <summary>Empties the scene and starts time again, for a new run.</summary>
        public static void Reset()
        {
            Clear();
            keysPressed.Clear();
            QuitRequested = false;
            Time.timeScale = 1;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0;
        }

        static void Clear()
        {
            Objects.Clear();
            routines.Clear();
            endOfFrame.Clear();
            destroyed.Clear();
            levelToLoad = null;
        }

        /// <summary>
        /// Runs one frame of realDelta seconds: Awake, Start and Update, then the coroutines, then
        /// what waits for the end of the frame. Returns true when the frame ended by loading a scene.
        /// </summary>
        public static bool Step(float realDelta)
        {
            frame++;
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            Time.realtimeSinceStartup += realDelta;
            Time.deltaTime = realDelta * Time.timeScale;
            Time.time += Time.deltaTime;

            List<MonoBehaviour> behaviours = Objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour b in behaviours)
                if (!b.awoken && b.gameObject.activeInHierarchy) { b.awoken = true; Call(b, "Awake"); }
            foreach (MonoBehaviour b in behaviours)
                if (Runs(b) && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (MonoBehaviour b in behaviours)
                if (Runs(b) && b.started) Call(b, "Update");

            foreach (Routine r in routines.ToArray())
                if (r.frame < frame && !r.Advance()) routines.Remove(r);

            List<Action> actions = endOfFrame;
            endOfFrame = new List<Action>();
            foreach (Action a in actions) a();
            foreach (GameObject o in destroyed) Remove(o);
            destroyed.Clear();

            if (levelToLoad == null) return false;
            string level = levelToLoad;
            Clear();
            SceneLoader(level);
            return true;
        }

        /// <summary>Runs the action at the end of the current frame (or of the next, between frames).</summary>
        internal static void AtEndOfFrame(Action action) => endOfFrame.Add(action);

        internal static void Destroy(GameObject o) => destroyed.Add(o);

        static void Remove(GameObject o)
        {
            o.transform.SetParent(null);
            Objects.Remove(o);
            foreach (Transform child in o.transform.Cast<Transform>().ToList()) Remove(child.gameObject);
        }

        static bool Runs(MonoBehaviour b) => b.awoken && b.enabled && b.gameObject.activeInHierarchy;

        /// <summary>Calls a message method such as Update, private or public, where the script has one.</summary>
        static object Call(object target, string method)
        {
            MethodInfo m = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            try
            {
                return m?.Invoke(target, null);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, object routine)
        {
            Routine r = new Routine { frame = frame };
            r.stack.Push(routine as IEnumerator ?? (IEnumerator)Call(owner, (string)routine));
            if (r.Advance()) routines.Add(r);
        }

        /// <summary>
        /// A running coroutine. A yielded IEnumerator runs to its end first; a WaitForSeconds
        /// waits for that much scaled time; anything else waits one frame.
        /// </summary>
        class Routine
        {
            internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            internal int frame;
            float wait;

            internal bool Advance()
            {
                if (wait > 0 && (wait -= Time.deltaTime) > 0) return true;
                wait = 0;
                while (stack.Count > 0)
                {
                    IEnumerator top = stack.Peek();
                    if (!top.MoveNext()) { stack.Pop(); continue; }
                    if (top.Current is IEnumerator inner) { stack.Push(inner); continue; }
                    if (top.Current is WaitForSeconds w) wait = w.seconds;
                    return true;
                }
                return false;
            }
        }
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Copies a GameObject with its children and components. Public fields are copied, and a
        /// reference to an object inside the copied tree points to its copy.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            Dictionary<Object, Object> copies = new Dictionary<Object, Object>();
            GameObject copy = Copy((GameObject)original, copies);
            copy.name += "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in copies)
            {
                if (!(pair.Key is Component)) continue;
                foreach (FieldInfo f in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                {
                    object value = f.GetValue(pair.Key);
                    f.SetValue(pair.Value, value is Object o && copies.TryGetValue(o, out Object c) ? c : value);
                }
            }
            return copy;
        }

        static GameObject Copy(GameObject original, Dictionary<Object, Object> copies)
        {
            GameObject copy = new GameObject(original.name, original.transform.GetType());
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component c in original.components) copies[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in original.transform) Copy(child.gameObject, copies).transform.SetParent(copy.transform);
            return copy;
        }

        /// <summary>The object goes at the end of the frame.</summary>
        public static void Destroy(Object obj) => Engine.Destroy((GameObject)obj);

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>Sees components on active objects only.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            Engine.Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        public readonly Transform transform;
        public GameObject gameObject => this;
        internal readonly List<Component> components = new List<Component>();

        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>With typeof(RectTransform) among the types, this is a UI object.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            foreach (Type t in components.Where(t => !typeof(Transform).IsAssignableFrom(t))) AddComponent(t);
            Engine.Objects.Add(this);
        }

        public void SetActive(bool value) => activeSelf = value;

        public Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public T GetComponent<T>() where T : Component => transform as T ?? components.OfType<T>().FirstOrDefault();

        /// <summary>Sees active objects only.</summary>
        public static GameObject Find(string name) => Engine.Objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the coroutine at once up to its first yield.</summary>
        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        /// <summary>Starts the coroutine method of that name, private or public.</summary>
        public void StartCoroutine(string methodName) => Engine.StartCoroutine(this, methodName);
    }

    /// <summary>Position is kept in world space; a parent does not move its children.</summary>
    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();

        public Transform parent => parentTransform;

        public int childCount => children.Count;

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>Finds a direct child by name.</summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);

        public IEnumerator GetEnumerator() => children.GetEnumerator();
    }

    /// <summary>The transform of a UI object; its rect is sizeDelta centred on the pivot.</summary>
    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax, sizeDelta;
        public Rect rect => new Rect(-sizeDelta.x / 2, -sizeDelta.y / 2, sizeDelta.x, sizeDelta.y);
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 min => new Vector2(x, y);
        public Vector2 max => new Vector2(x + width, y + height);
    }

    /// <summary>Engine.Step sets deltaTime, time and realtimeSinceStartup each frame.</summary>
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
    }

    public enum KeyCode { Escape = 27, Alpha0 = 48, Alpha9 = 57 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keysDown.Contains(key);
    }

    public static class Application
    {
        public static void Quit() => Engine.QuitRequested = true;

        /// <summary>The scene ends at the end of this frame, and Engine.SceneLoader builds the named one.</summary>
        public static void LoadLevel(string name) => Engine.levelToLoad = name;

        public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is left out.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Mathf
    {
        public static float Round(float f) => (float)Math.Round(f);
    }

    /// <summary>Kept in memory for the whole run, across scenes.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static float GetFloat(string key) => values.TryGetValue(key, out object v) && v is float f ? f : 0;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
    }

    /// <summary>Counts scaled time, so it never ends while timeScale is 0.</summary>
    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A blank picture: nothing is drawn.</summary>
    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite();
    }

    public class Material : Object
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }
}

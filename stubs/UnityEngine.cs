// Stand-in for the Unity engine (UnityEngine and its UI, Events, SceneManagement and Rendering
// parts), which is not on these machines. It holds only the members that the game's scripts and
// the start call, and calls Awake, OnEnable, Start, Update and OnDisable in the engine's order.
// Host holds what only the engine's player does: the scenes in the build, frames, key presses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => o != null && !o.destroyed;

        /// <summary>
        /// Only a GameObject can be copied here: a component passed in gives a null reference,
        /// while Unity copies that component's GameObject and returns the copied component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => (T)(Object)(original as GameObject).Clone();

        /// <summary>
        /// Objects are marked destroyed at once here, whereas Unity finishes destroying after the
        /// current Update loop; a component passed in throws here, while Unity removes just that
        /// component.
        /// </summary>
        public static void Destroy(Object o) => (o as GameObject).Drop();

        /// <summary>
        /// A component passed in throws here, while Unity keeps that component's GameObject.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) => (target as GameObject).kept = true;

        public static T[] FindObjectsOfType<T>() where T : Object =>
            Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.Prepend<Object>(g)).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool active = true, kept, asset;
        public Transform transform;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool Live => !asset && !Host.building;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            if (Live && activeInHierarchy) (component as MonoBehaviour)?.Switch(true);
            return component;
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() =>
            transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).Prepend(GetComponent<T>()).FirstOrDefault(c => c != null);

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (Live && was != activeInHierarchy) Switch(value);
        }

        // Awake (the first time) and OnEnable, or OnDisable, on this object and its active children.
        internal void Switch(bool on)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) behaviour.Switch(on);
            foreach (Transform child in transform.children.ToArray())
                if (child.gameObject.active) child.gameObject.Switch(on);
        }

        internal void Drop()
        {
            SetActive(false);
            destroyed = true;
            components.ForEach(c => c.destroyed = true);
            foreach (Transform child in transform.children.ToArray()) child.gameObject.Drop();
            Host.objects.Remove(this);
        }

        internal GameObject Clone()
        {
            var copy = new GameObject(name + "(Clone)") { active = active };
            // Only this object's own components are copied, not its children, unlike Unity, which
            // copies the whole hierarchy; MemberwiseClone also leaves fields that referred to the
            // original's objects pointing at them, where Unity points such fields at the copies.
            foreach (Component component in components.Skip(1)) copy.components.Add(component.Copy(copy));
            if (copy.Live && copy.active) copy.Switch(true);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool awoken, started;

        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal Component Copy(GameObject to)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = to;
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Host.invokes.Add((this, methodName, Host.time + time));

        internal void Call(string method) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);

        internal void Switch(bool on)
        {
            if (on && !awoken && this)
            {
                awoken = true;
                Call("Awake");
            }
            if (this && (on || awoken)) Call(on ? "OnEnable" : "OnDisable");
        }
    }

    public class ScriptableObject : Object { }

    public static class Host
    {
        public static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(MonoBehaviour target, string method, float time)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static bool building;
        internal static string activeScene, pending;
        internal static float time;
        internal static KeyCode? key;

        public static void Press(KeyCode k) => key = k;

        // An asset: kept out of every scene, woken only in its copies.
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name) { asset = true };
            objects.Remove(prefab);
            return prefab;
        }

        // Sets a field as a scene or asset file does, private ones too; text is converted.
        public static void Set(object target, string field, object value)
        {
            FieldInfo f = target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (value is string s && f.FieldType != typeof(string))
                value = f.FieldType == typeof(bool) ? s != "0" : Convert.ChangeType(s, f.FieldType, CultureInfo.InvariantCulture);
            f.SetValue(target, value);
        }

        // Drops every object that DontDestroyOnLoad did not keep, builds the scene, then wakes it.
        public static void Load(string name)
        {
            pending = null;
            foreach (GameObject go in objects.ToArray())
                if (!go.kept && go.transform.parent == null) go.Drop();
            int kept = objects.Count;
            building = true;
            activeScene = name;
            scenes.Find(s => s.name == name).build();
            building = false;
            foreach (GameObject go in objects.Skip(kept).ToArray())
                if (go.transform.parent == null && go.active) go.Switch(true);
        }

        // One frame of the given length: due invokes, Start and Update, then the scene load asked for.
        public static void Frame(float seconds)
        {
            Time.unscaledDeltaTime = seconds;
            time += seconds;
            foreach (var call in invokes.Where(i => i.time <= time).ToArray())
            {
                invokes.Remove(call);
                if (call.target) call.target.Call(call.method);
            }
            Behaviours("Update");
            key = null;
            if (pending != null) Load(pending);
            Behaviours(null);
        }

        static void Behaviours(string method)
        {
            foreach (GameObject go in objects.ToArray())
                foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (!behaviour || !go.activeInHierarchy) continue;
                    if (!behaviour.started)
                    {
                        behaviour.started = true;
                        behaviour.Call("Start");
                    }
                    if (method != null && behaviour) behaviour.Call(method);
                }
        }
    }

    public static class Resources
    {
        // Reads Resources/<path>.asset beside the program: one "field: value" a line.
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".asset");
            if (!File.Exists(file)) return null;
            T asset = Activator.CreateInstance<T>();
            foreach (string line in File.ReadAllLines(file))
            {
                int colon = line.IndexOf(": ");
                if (colon > 0) Host.Set(asset, line.Substring(0, colon).Trim(), line.Substring(colon + 2).Trim());
            }
            return asset;
        }
    }

    // Kept in PlayerPrefs.txt in the working folder, one "key=value" a line, so they last between runs.
    public static class PlayerPrefs
    {
        const string path = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(path)
            ? File.ReadLines(path).Select(l => l.Split('=')).Where(p => p.Length == 2).ToDictionary(p => p[0].Trim(), p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            // Each set rewrites the whole file at once, whereas Unity writes PlayerPrefs to disk
            // on PlayerPrefs.Save or on quit.
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(path, values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static string identifier;
        public static event Action quitting;

        /// <summary>
        /// Nothing is opened here; the address is only logged, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL: " + url);

        public static void Quit() => quitting?.Invoke();

        public static bool CanStreamedLevelBeLoaded(string levelName) => Host.scenes.Exists(s => s.name == levelName);
    }

    /// <summary>
    /// Only Escape is defined here, where Unity's KeyCode has a value for every key.
    /// </summary>
    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Host.key == key;
    }

    public static class Time
    {
        public static float unscaledDeltaTime;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color green => new Color(0, 1, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color white => new Color(1, 1, 1);
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class AudioSource : Behaviour
    {
        /// <summary>
        /// Nothing is played here, unlike Unity; only the clip's name is logged.
        /// </summary>
        public void PlayOneShot(AudioClip clip) => Debug.Log("Sound: " + clip.name);
    }

    public class Mesh : Object { }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh;
    }

    public class MeshRenderer : Component { }

    public class AsyncOperation
    {
        public bool allowSceneActivation, isDone;
        public float progress;
    }

    public class SerializeField : Attribute { }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }

    public class RequireComponent : Attribute
    {
        public Type type;

        public RequireComponent(Type type) => this.type = type;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        UnityAction calls;

        public void AddListener(UnityAction call) => calls += call;

        public void Invoke() => calls?.Invoke();
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public UnityEvent onClick = new UnityEvent();
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Color color = Color.white;
        public Sprite sprite;
        // The alpha that a cross fade leaves, in place of the engine's canvas renderer.
        public float alpha = 1;

        /// <summary>
        /// The alpha is set at once, ignoring duration and ignoreTimeScale, where Unity fades it
        /// over duration seconds.
        /// </summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) => this.alpha = alpha;
    }

    public class Slider : Behaviour
    {
        public float maxValue = 1, value;
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // A load takes effect at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pending = sceneName;

        public static void LoadScene(int sceneBuildIndex) => LoadScene(Host.scenes[sceneBuildIndex].name);

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            LoadScene(sceneName);
            // The operation reports done at once and allowSceneActivation is ignored, while in
            // Unity a load with allowSceneActivation false holds at progress 0.9 until it is set.
            return new AsyncOperation { progress = 1, isDone = true };
        }
    }
}

namespace UnityEngine.Rendering
{
    // Present so that the namespace exists for the scripts that name it.
    public enum ShadowCastingMode { Off, On }
}

// Stand-in for the Unity engine (UnityEngine): only the members that the game's scripts call, keeping
// Unity's rules for lifecycle messages, coroutines, the active hierarchy, Resources and asset bundles.
// EngineHost is the host's part of it: running a frame, registering prefabs, emptying the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static T Instantiate<T>(T original) where T : Object
        {
            // Only GameObjects are copied here: a component argument becomes null and Copy throws,
            // whereas Unity copies the component's whole object and returns the matching
            // component.
            return EngineHost.Copy(original as GameObject) as T;
        }
    }

    public class GameObject : Object
    {
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            RectTransform rectTransform = new RectTransform { gameObject = this };
            components.Add(rectTransform);
            EngineHost.roots.Add(rectTransform);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            active = value;
            EngineHost.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            EngineHost.Refresh(this);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Tree(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> result)
        {
            result.Clear();
            result.AddRange(GetComponentsInChildren<T>(includeInactive));
        }

        internal IEnumerable<GameObject> Tree(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
                return Enumerable.Empty<GameObject>();
            return transform.children.SelectMany(child => child.gameObject.Tree(includeInactive)).Prepend(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            if (copy is MonoBehaviour behaviour)
                behaviour.awoken = behaviour.enabledNow = behaviour.started = false;
            return copy;
        }
    }

    public class Transform : Component
    {
        public Vector3 localScale = Vector3.one;
        public Vector3 localPosition;
        internal List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                (parentTransform?.children ?? EngineHost.roots).Remove(this);
                // Local position and scale stay unchanged here; Unity's parent setter keeps the
                // world position instead, adjusting the local values.
                parentTransform = value;
                (value?.children ?? EngineHost.roots).Add(this);
                EngineHost.Refresh(gameObject);
            }
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, enabledNow, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            // Starts even on an inactive object, where Unity refuses the coroutine with an error.
            Coroutine coroutine = new Coroutine { owner = this, routine = routine };
            EngineHost.coroutines.Add(coroutine);
            EngineHost.Step(coroutine);
            return coroutine;
        }

        /// <summary>A name that no method has only logs an error, as in Unity.</summary>
        public Coroutine StartCoroutine(string methodName)
        {
            if (Call(methodName) is IEnumerator routine)
                return StartCoroutine(routine);
            Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
            return null;
        }

        /// <summary>Calls a message method by name as Unity does, private ones and those of base classes too.</summary>
        internal object Call(string methodName)
        {
            for (Type type = GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (method != null)
                    return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
            }
            return null;
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float wait;
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public record struct Vector2(float x, float y);

    /// <summary>
    /// == here compares exactly; Unity's Vector3 == treats vectors closer than 1e-5 as equal.
    /// </summary>
    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);

        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => LerpUnclamped(a, b, Mathf.Clamp01(t));

        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, float t) => new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
    }

    public record struct Color(float r, float g, float b, float a);

    public static class Mathf
    {
        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class Sprite : Object
    {
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    public static class Resources
    {
        internal static Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

        /// <summary>A TextAsset is read from Resources/path.* beside the program; a GameObject is a prefab the host registered.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(TextAsset))
                return prefabs.GetValueOrDefault(path) as T;
            // A missing folder throws here; Unity returns null for a path it cannot find.
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault();
            return file == null ? null : new TextAsset { name = path, text = File.ReadAllText(file) } as T;
        }
    }

    /// <summary>A bundle file is a zip archive of its assets; each entry loads as a Sprite named after its file.</summary>
    public class AssetBundle : Object
    {
        private string[] entries;

        /// <summary>
        /// A missing or unreadable file throws here, where Unity returns null.
        /// </summary>
        public static AssetBundle LoadFromFile(string path)
        {
            using ZipArchive zip = ZipFile.OpenRead(path);
            return new AssetBundle { name = Path.GetFileName(path), entries = zip.Entries.Where(e => e.Name != "").Select(e => e.FullName).ToArray() };
        }

        public string[] GetAllAssetNames() => entries.Select(e => e.ToLowerInvariant()).ToArray();

        public T LoadAsset<T>(string name) where T : Object
        {
            string entry = entries.FirstOrDefault(e => string.Equals(e, name, StringComparison.OrdinalIgnoreCase));
            return entry == null ? null : new Sprite { name = Path.GetFileNameWithoutExtension(entry) } as T;
        }
    }

    public static class Application
    {
        /// <summary>Settable for the host, which picks the folder.</summary>
        public static string persistentDataPath { get; set; } = AppContext.BaseDirectory;
    }

    /// <summary>The host's part: what Unity's player loop and scene loading do.</summary>
    public static class EngineHost
    {
        internal static List<Transform> roots = new List<Transform>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();

        /// <summary>One frame: Start before the first Update, then waiting coroutines, then tweens.</summary>
        public static void RunFrame(float seconds)
        {
            Time.deltaTime = seconds;
            Coroutine[] waiting = coroutines.ToArray();
            foreach (MonoBehaviour behaviour in Behaviours())
            {
                if (!behaviour.enabledNow)
                    continue;
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    behaviour.Call("Start");
                }
                behaviour.Call("Update");
            }
            foreach (Coroutine coroutine in waiting)
            {
                if (coroutines.Contains(coroutine) && (coroutine.wait -= seconds) <= 0)
                    Step(coroutine);
            }
            DG.Tweening.DOTween.Update(seconds);
        }

        public static void RegisterPrefab(string path, GameObject prefab)
        {
            roots.Remove(prefab.transform);
            Resources.prefabs[path] = prefab;
        }

        public static void Clear()
        {
            roots.Clear();
            coroutines.Clear();
            Resources.prefabs.Clear();
            DG.Tweening.DOTween.tweens.Clear();
        }

        static MonoBehaviour[] Behaviours() => roots.SelectMany(root => root.gameObject.Tree(false)).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray();

        internal static void Step(Coroutine coroutine)
        {
            if (coroutine.routine.MoveNext())
                coroutine.wait = coroutine.routine.Current is WaitForSeconds delay ? delay.seconds : 0;
            else
                coroutines.Remove(coroutine);
        }

        /// <summary>Sends Awake and OnEnable to behaviours that came into the active hierarchy, OnDisable to those that left it, whose coroutines stop.</summary>
        internal static void Refresh(GameObject gameObject)
        {
            foreach (GameObject item in gameObject.Tree(true).ToArray())
            {
                bool on = item.activeInHierarchy;
                foreach (MonoBehaviour behaviour in item.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (behaviour.enabledNow == on)
                        continue;
                    if (on && !behaviour.awoken)
                    {
                        behaviour.awoken = true;
                        behaviour.Call("Awake");
                    }
                    behaviour.enabledNow = on;
                    behaviour.Call(on ? "OnEnable" : "OnDisable");
                    if (!on)
                        coroutines.RemoveAll(c => c.owner == behaviour);
                }
            }
        }

        /// <summary>Instantiate's copy: the object with its components and children, then woken as Unity does.</summary>
        internal static GameObject Copy(GameObject original)
        {
            GameObject copy = new GameObject(original.name) { active = original.active };
            RectTransform from = (RectTransform)original.transform, to = (RectTransform)copy.transform;
            to.localScale = from.localScale;
            to.localPosition = from.localPosition;
            to.sizeDelta = from.sizeDelta;
            // A shallow copy: lists and arrays stay shared with the original, and references into
            // the original are not redirected. Unity instead serializes fields anew and remaps
            // references within the copied hierarchy.
            copy.components.AddRange(original.components.Skip(1).Select(c => c.CopyTo(copy)));
            foreach (Transform child in original.transform.children)
                Copy(child.gameObject).transform.parent = to;
            Refresh(copy);
            return copy;
        }
    }
}

// Stand-in for the part of the Unity engine that the menu scripts call; Unity can't run here.
// It prints each change a player would see, one line each. Engine does the host's side: it loads a
// scene built in code (Awake, then Start) and runs frames (due Invokes, then LateUpdate).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// True for any non-null reference; Unity also gives false once an object is destroyed.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }
    }

    public class GameObject : Object
    {
        public string name;
        public Transform transform;
        public List<Component> components = new List<Component>();
        bool active = true;
        public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); }
        public bool activeSelf { get { return active; } }
        /// <summary>
        /// Only flips the flag and prints; Unity also sends OnEnable and OnDisable.
        /// </summary>
        public void SetActive(bool value)
        {
            if (active != value) Debug.Show(name, value ? "shown" : "hidden");
            active = value;
        }
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Engine.invokes.Add((Engine.time + time, this, methodName));
        }
        internal void Call(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, null, null);
        }
    }

    /// <summary>The host's side: loads a scene and runs its frames in game time.</summary>
    public static class Engine
    {
        public static float time;
        internal static bool loaded;//nothing is printed until the first scene has loaded
        internal static List<(float due, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)>();
        static List<MonoBehaviour> behaviours = new List<MonoBehaviour>();

        public static void Load(params GameObject[] objects)
        {
            invokes.Clear();
            behaviours = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            behaviours.ForEach(b => b.Call("Awake"));
            // Start runs only here, for behaviours that are active at load; Unity also calls Start
            // on a behaviour that is first activated later.
            behaviours.Where(b => b.gameObject.activeSelf).ToList().ForEach(b => b.Call("Start"));
            loaded = true;
        }

        /// <summary>Runs frames for at least the given game seconds, then until nothing is left to invoke.</summary>
        public static void Run(float seconds)
        {
            float end = time + seconds;
            while (time < end || invokes.Count > 0)
            {
                time += Time.deltaTime;
                while (invokes.Any(i => i.due <= time))
                {
                    var due = invokes.Where(i => i.due <= time).OrderBy(i => i.due).First();
                    invokes.Remove(due);
                    due.target.Call(due.method);
                }
                behaviours.Where(b => b.gameObject.activeSelf).ToList().ForEach(b => b.Call("LateUpdate"));
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at one sixtieth of a second; in Unity it is the measured length of the last frame.
        /// </summary>
        public static float deltaTime = 1f / 60f;
    }

    public class Animator : Component
    {
        public bool enabled = true;
        public void SetTrigger(string name) { Debug.Show(gameObject.name, "plays " + name); }
    }

    public class AudioSource : Component
    {
        bool muted;
        public bool mute
        {
            get { return muted; }
            set { if (muted != value) Debug.Show(gameObject.name, value ? "muted" : "on"); muted = value; }
        }
        public void Play() { Debug.Show(gameObject.name, "plays"); }
    }

    public class Sprite : Object
    {
        public string name;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public override string ToString() { return "(" + r + ", " + g + ", " + b + ", " + a + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
    }

    /// <summary>Saved progress, kept in a plain file in the working directory, one key a line.</summary>
    public static class PlayerPrefs
    {
        const string Filename = "PlayerPrefs.txt";
        static Dictionary<string, string> keys = File.Exists(Filename)
            ? File.ReadAllLines(Filename).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();
        public static bool HasKey(string key) { return keys.ContainsKey(key); }
        public static string GetString(string key) { return keys.TryGetValue(key, out string value) ? value : ""; }
        public static int GetInt(string key) { return int.TryParse(GetString(key), out int value) ? value : 0; }
        public static void SetInt(string key, int value) { SetString(key, value.ToString()); }
        /// <summary>
        /// Writes the file on every set, while Unity keeps changes in memory until PlayerPrefs.Save
        /// or a normal quit.
        /// </summary>
        public static void SetString(string key, string value) { keys[key] = value; Save(); }
        public static void DeleteAll() { keys.Clear(); Save(); }
        static void Save() { File.WriteAllLines(Filename, keys.Select(k => k.Key + "\t" + k.Value)); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Show("Log", message); }
        /// <summary>
        /// Prints nothing before the first load, while Unity's Debug.Log always logs.
        /// </summary>
        internal static void Show(string name, object change) { if (Engine.loaded) Console.WriteLine(name + ": " + change); }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max) { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value;
        public string text
        {
            get { return value; }
            set { if (this.value != value) Debug.Show(gameObject.name, value); this.value = value; }
        }
    }

    public class Image : Component
    {
        Color tint = new Color(1, 1, 1, 1);
        Sprite picture;
        public Color color
        {
            get { return tint; }
            set { if (!tint.Equals(value)) Debug.Show(gameObject.name, "colour " + value); tint = value; }
        }
        public Sprite sprite
        {
            get { return picture; }
            set { if (picture != value) Debug.Show(gameObject.name, "picture " + value?.name); picture = value; }
        }
    }

    public class Scrollbar : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only prints; Unity would load the named scene.
        /// </summary>
        public static void LoadScene(string sceneName) { Debug.Show("Scene", sceneName + " would load (no game scenes here)"); }
    }
}

// Stand-in for the Unity engine, Unity UI, SceneManagement and DOTween: not Unity, only what the game's
// scripts call and what the host (example/) needs to drive them. No frame loop: nothing waits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        /// <summary>
        /// Only deactivates the object, at once, and ignores t. Unity destroys the object after t
        /// seconds.
        /// </summary>
        public static void Destroy(GameObject obj, float t) => obj.SetActive(false);
    }

    public class GameObject : Object
    {
        static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform = new Transform();
        public GameObject gameObject => this;
        public GameObject(string name) { this.name = name; all.Add(this); }
        public void SetActive(bool value) => activeSelf = value;
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        // The newest scene's object wins: an earlier scene's objects are never unloaded here.
        public static GameObject Find(string name) => all.FindLast(g => g.activeSelf && g.name == name);
        public void SendMessage(string method, object value = null)
        {
            foreach (var c in components)
                c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(c, value == null ? null : new[] { value });
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Runs the routine to its end before returning. Unity resumes a coroutine over later
        /// frames.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { while (routine.MoveNext()) { } }
    }

    public class WaitForSeconds { public WaitForSeconds(float seconds) { } }
    public class Transform { public Vector3 position; }
    public struct Vector3 { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class SpriteRenderer : Component { public Sprite sprite; }
    public class Collider2D : Behaviour { }

    public class Animator : Behaviour
    {
        public void Play(string stateName) => Console.WriteLine("animation " + stateName);
    }

    public class AudioSource : Behaviour
    {
        public float time;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() { isPlaying = false; time = 0; }
    }

    public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
    public class SerializeField : Attribute { }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
    public static class Application { public static void OpenURL(string url) => Console.WriteLine("open " + url); }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in PlayerPrefs.txt beside the program, and the whole file is rewritten on
        /// each SetInt and DeleteAll. Unity keeps them in platform storage.
        /// </summary>
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static readonly Dictionary<string, int> values = File.Exists(file)
            ? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();
        public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out var value) ? value : defaultValue;
        public static void SetInt(string key, int value) { values[key] = value; Write(); }
        public static void DeleteAll() { values.Clear(); Write(); }
        static void Write() => File.WriteAllLines(file, values.Select(p => p.Key + "=" + p.Value));
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour { public Sprite sprite; }
    public class Button : Behaviour { public Image image; }
    public class Text : Behaviour { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// Only prints the name. Nothing is loaded and the current objects stay.
        /// </summary>
        public static void LoadScene(string sceneName) => System.Console.WriteLine("scene " + sceneName);
    }
}

namespace DG.Tweening { }

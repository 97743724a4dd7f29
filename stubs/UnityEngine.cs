// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): only the members that the
// scripts in src/ and the player (stubs/Player.cs) call. The player loads the scenes and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Game.Tests")]

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public class Object
    {
        public string name;

        // Removes the object and everything under it from the scene.
        public static void Destroy(Object obj)
        {
            // Only a GameObject can be destroyed here, since a component fails the cast, and it
            // goes at once. Unity can also destroy single components, and it destroys objects at
            // the end of the frame.
            var gone = (GameObject)obj;
            GameObject.scene.RemoveAll(g => g.transform.IsUnder(gone.transform));
            gone.transform.parent = null;
        }

        // The only originals are the blank placeholder prefabs, so the copy is a blank object too.
        public static Object Instantiate(Object original) => new GameObject(original.name + "(Clone)");
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf = true;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            scene.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) Player.Wake();
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        public static GameObject FindWithTag(string tag) => scene.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        /// <summary>
        /// position is a plain field here, so moving a parent leaves its children where they are.
        /// In Unity, position is world space and children move with their parent.
        /// </summary>
        public Vector3 position, eulerAngles;

        public Transform parent
        {
            get => parentTransform;
            set { parentTransform?.children.Remove(this); parentTransform = value; value?.children.Add(this); }
        }

        public int childCount => children.Count;
        public int GetChildCount() => childCount;
        public Transform GetChild(int index) => children[index];
        internal bool IsUnder(Transform other) => this == other || (parent != null && parent.IsUnder(other));
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        // Runs the script's own method of that name, as the engine does for Awake, Start, Update and the messages.
        internal void Call(string method, params object[] args) =>
            GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = this, routine = routine };
            coroutine.Step();
            return coroutine;
        }

        public void Invoke(string methodName, float time) => StartCoroutine(CallLater(methodName, time));

        IEnumerator CallLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            Call(methodName);
        }
    }

    public class Coroutine
    {
        /// <summary>
        /// A coroutine here keeps running while its object is inactive; Unity stops a GameObject's
        /// coroutines when it is deactivated.
        /// </summary>
        internal static List<Coroutine> running = new List<Coroutine>();
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal float due;

        // Runs the routine to its next yield; a WaitForSeconds resumes it when that much game time has passed.
        internal void Step()
        {
            running.Remove(this);
            if (!routine.MoveNext()) return;
            due = Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0);
            running.Add(this);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Collider : Component { }

    public class Collision
    {
        public GameObject gameObject { get; internal set; }
    }

    public static class Time
    {
        public static float timeScale = 1;
        internal static float time;
    }

    public static class Input
    {
        internal static string keyDown;
        public static bool GetKey(string name) => name == keyDown;
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Player.pending = name;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Player.quit = true;
        }
    }

    // Kept in a file in the working folder, so a later launch sees what an earlier one stored.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values = new Dictionary<string, int>();

        internal static void Load() =>
            values = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value)
        {
            // Each SetInt here writes the file at once. Unity keeps the change in memory until
            // PlayerPrefs.Save or quit.
            values[key] = value;
            File.WriteAllLines(FileName, values.Select(p => p.Key + "=" + p.Value));
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { buildIndex = Player.sceneIndex };
    }
}

// Stand-in for the Unity engine: called members, and the engine's part (Frame, Input.Release).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Copies keep the original name and their behaviours get no Awake here, whereas Unity
        /// appends "(Clone)" to the name and awakens an active copy.
        /// </summary>
        public static GameObject Instantiate(GameObject original, Transform parent) => original.Copy(parent);
        public static void DontDestroyOnLoad(GameObject target) => target.kept = true;
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new();
        internal List<Component> components = new();
        internal bool kept;
        public string name, tag;
        public bool activeSelf = true;
        public Transform transform { get; }
        public GameObject(string name) { this.name = name; transform = new Transform { gameObject = this }; scene.Add(this); }
        /// <summary>
        /// Awake and OnEnable run even on an inactive object here; Unity defers them until the
        /// object becomes active.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() { T c = new() { gameObject = this }; components.Add(c); (c as MonoBehaviour)?.Wake(); return c; }
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public void SetActive(bool value) => activeSelf = value;
        public static GameObject Find(string name) => scene.FirstOrDefault(go => go.name == name);
        public static GameObject FindGameObjectWithTag(string tag) => scene.FirstOrDefault(go => go.tag == tag);

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new(name) { activeSelf = activeSelf };
            copy.components.AddRange(components.Select(c => c.Copy(copy)));
            foreach (Transform child in transform) { child.gameObject.Copy(copy.transform); }
            copy.transform.SetParent(parent);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        internal Component Copy(GameObject owner) { var copy = (Component)MemberwiseClone(); copy.gameObject = owner; return copy; }
    }

    public class Transform : Component, IEnumerable
    {
        private List<Transform> children = new();
        public IEnumerator GetEnumerator() => children.GetEnumerator();
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// The old parent keeps the child here; Unity moves it, detaching it from its previous
        /// parent.
        /// </summary>
        public void SetParent(Transform parent) => parent.children.Add(this);
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        private bool started;
        private void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);
        internal void Wake() { Call("Awake"); Call("OnEnable"); }

        public static void Frame()
        {
            Input.NextFrame();
            foreach (MonoBehaviour b in GameObject.scene.Where(go => go.activeSelf).SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList())
            {
                if (!b.started) { b.started = true; b.Call("Start"); }
                b.Call("Update");
            }
        }
    }

    public struct Color { public float a; public Color(float r, float g, float b, float a) => this.a = a; }
    public class Texture2D : Object { }
    public class HideInInspector : Attribute { }
    public static class Time { public static float timeScale = 1; }
    public static class AudioListener { public static float volume = 1; }
    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class Input
    {
        private static HashSet<string> released = new(), next = new();
        public static bool GetButtonUp(string buttonName) => released.Contains(buttonName);
        public static void Release(string buttonName) => next.Add(buttonName);
        internal static void NextFrame() { released = next; next = new(); }
    }

    public static class Application
    {
        public static bool quitRequested;
        public static string persistentDataPath => Environment.CurrentDirectory;
        public static void Quit() => quitRequested = true;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        private List<UnityAction> calls = new();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() => calls.ForEach(call => call());
    }
}

namespace UnityEngine.UI
{
    public class Image : Component { public Color color; }

    public class Button : Component { public bool interactable = true; public UnityEvent onClick = new(); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        private static Scene active;
        public static Scene GetActiveScene() => active;
        /// <summary>
        /// The active name changes and unkept objects go at once here; Unity completes LoadScene in
        /// the next frame.
        /// </summary>
        public static void LoadScene(string sceneName) { active.name = sceneName; GameObject.scene.RemoveAll(go => !go.kept); }
    }
}

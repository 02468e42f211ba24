// Stand-in for the Unity engine: only what the five scripts and the example call. It keeps one scene
// and runs its frames when asked (Engine.Frame); nothing is drawn. Scale is not inherited by children.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // The engine's part, which the example and the tests call.
    public static class Engine
    {
        internal static readonly List<GameObject> scene = new();
        static readonly List<(IEnumerator routine, float wake)> waiting = new();
        static float clock;

        public static void Clear()
        {
            scene.Clear();
            waiting.Clear();
            clock = 0;
            XR.InputTracking.disablePositionalTracking = false;
            XR.XRDevice.autoTrackingOff.Clear();
        }

        // Starts the new scripts, updates all in the order their objects were made, then resumes the
        // coroutines whose wait has run out.
        public static void Frame(float seconds, params KeyCode[] keys)
        {
            clock += seconds;
            Time.deltaTime = seconds;
            Input.down = new HashSet<KeyCode>(keys);
            var scripts = scene.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
            foreach (var script in scripts) Call(script, "Update");
            foreach (var due in waiting.Where(w => w.wake <= clock).ToList())
            {
                waiting.Remove(due);
                Run(due.routine);
            }
        }

        // Runs a coroutine to its next yield, a WaitForSeconds.
        internal static void Run(IEnumerator routine)
        {
            // Assumes every yield is a WaitForSeconds. Unity also accepts null and other yield
            // values; here those throw on the cast.
            if (routine.MoveNext()) waiting.Add((routine, clock + ((WaitForSeconds)routine.Current).seconds));
        }

        static void Call(MonoBehaviour script, string method) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
    }

    public class GameObject
    {
        public string name;
        internal readonly List<Component> components = new();
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.scene.Add(this);
        }

        public static GameObject Find(string name) => Engine.scene.Find(g => g.name == name);

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponentInChildren<T>() where T : Component =>
            gameObject.GetComponent<T>() ?? transform.children.Select(c => c.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new();
        Transform parent;
        Quaternion localRotation = Quaternion.identity;
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + parent.rotation.Rotate(localPosition);
            set => localPosition = parent == null ? value : parent.rotation.inverse.Rotate(value - parent.position);
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : parent.rotation * localRotation;
            set => localRotation = parent == null ? value : parent.rotation.inverse * value;
        }

        public Transform GetChild(int index) => children[index];

        // Keeps the local position and rotation.
        public void SetParent(Transform parent)
        {
            // Unity's one-argument SetParent keeps the world position and rotation by changing the
            // local ones, and it takes the child off its old parent. This stub only sets the
            // parent and appends the child to the new parent's list.
            this.parent = parent;
            parent.children.Add(this);
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Camera : Component { }

    // Draws nothing: its mesh is a blank placeholder one unit across.
    public class Renderer : Component
    {
        public bool enabled = true;
        /// <summary>
        /// Unity gives the world-space box around the mesh, with a center. Here there is only a
        /// size equal to localScale, and no center.
        /// </summary>
        public Bounds bounds => new Bounds { size = transform.localScale };
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public enum KeyCode { F, Tab, S, P, R, M }

    public static class Input
    {
        internal static HashSet<KeyCode> down = new();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

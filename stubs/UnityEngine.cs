// Stand-in for the Unity engine, which no registry serves and which does not run here: only what
// the scripts, the start and the tests call. PlayerLoop, not Unity's, stands for the player running
// frames. A GameObject made with asset: true is a prefab, kept out of the scene.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        // A destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b) =>
            a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        // Copies the original's GameObject with its components and their fields into the scene.
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            // Unlike Unity, which also copies child objects and calls Awake on the clone at once,
            // this copies only the components of the one GameObject and calls nothing on them.
            List<Component> parts = original.gameObject.components;
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = position;
            foreach (Component part in parts.Skip(1))
            {
                Component clone = (Component)part.MemberwiseClone();
                clone.gameObject = copy;
                copy.components.Add(clone);
            }
            return (T)copy.components[parts.IndexOf(original)];
        }

        /// <summary>
        /// Destroy takes effect at once here and accepts only a GameObject, so a component fails
        /// the cast, whereas Unity delays the destruction until after the current Update loop and
        /// can also destroy a single component.
        /// </summary>
        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            gameObject.destroyed = true;
            gameObject.components.ForEach(part => part.destroyed = true);
            PlayerLoop.scene.Remove(gameObject);
        }

        public static T[] FindObjectsOfType<T>() where T : Component =>
            PlayerLoop.scene.SelectMany(gameObject => gameObject.components).OfType<T>().ToArray();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, bool asset = false)
        {
            this.name = name;
            AddComponent<Transform>();
            if (!asset) PlayerLoop.scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class Transform : Component { public Vector3 position; }
    public class MonoBehaviour : Component { }
    public class ScriptableObject : Object { }
    public class Sprite : Object { }

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }

    public class LineRenderer : Component
    {
        Vector3[] positions = new Vector3[0];

        public int positionCount { get => positions.Length; set => Array.Resize(ref positions, value); }
        // Takes the first positionCount points.
        public void SetPositions(Vector3[] points) => Array.Copy(points, positions, positions.Length);
        public Vector3 GetPosition(int index) => positions[index];
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public float magnitude => MathF.Sqrt(x * x + y * y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    /// <summary>
    /// identity is left as the all-zero default here, whereas Unity's Quaternion.identity is (0, 0,
    /// 0, 1).
    /// </summary>
    public struct Quaternion { public static Quaternion identity; }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;
        public static float Cos(float f) => MathF.Cos(f);
        public static float Sin(float f) => MathF.Sin(f);
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
    }

    public static class Debug { public static void Log(object message) => Console.WriteLine(message); }

    public static class PlayerLoop
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        // One frame: Start on each behaviour of the scene not yet started, then Update on each live
        // one, both called by name as Unity does.
        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            MonoBehaviour[] behaviours = Object.FindObjectsOfType<MonoBehaviour>();
            foreach (MonoBehaviour behaviour in behaviours.Where(started.Add).ToArray())
                Call(behaviour, "Start");
            foreach (MonoBehaviour behaviour in behaviours.Where(behaviour => behaviour != null))
                Call(behaviour, "Update");
        }

        public static void Reset() => scene.Clear();

        static void Call(MonoBehaviour behaviour, string method) =>
            behaviour.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)?.Invoke(behaviour, null);
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent<T0>
    {
        UnityAction<T0> listeners;
        public void AddListener(UnityAction<T0> call) => listeners += call;
        public void Invoke(T0 arg0) => listeners?.Invoke(arg0);
    }
}

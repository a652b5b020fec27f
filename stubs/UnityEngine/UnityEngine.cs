// A plain stand-in for the Unity engine: only the members that src/Scripts and example/Program.cs call.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Only null counts as false here; in Unity a destroyed object also tests false.
    /// </summary>
    public class Object { public static implicit operator bool(Object o) => o is not null; }

    public class GameObject : Object
    {
        public string tag;
        public bool activeSelf = true;
        public Transform transform = new Transform();
        List<Component> components = new();
        public void SetActive(bool value) => activeSelf = value;
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Components lacking the method are skipped silently; Unity's default SendMessage logs an
        /// error when nothing receives it.
        /// </summary>
        public void SendMessage(string methodName, object value = null) => components.ForEach(c => c.Call(methodName, value));
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal void Call(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    /// <summary>
    /// enabled is a bare field here: unlike Unity, turning a behaviour off does not stop its Update
    /// calls.
    /// </summary>
    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        static List<(float time, MonoBehaviour target, string methodName)> invokes = new();

        public void Invoke(string methodName, float time) => invokes.Add((Time.time + time, this, methodName));

        public static void RunInvokes()
        {
            foreach (var invoke in invokes.Where(i => i.time <= Time.time).ToList())
            {
                invokes.Remove(invoke);
                invoke.target.Call(invoke.methodName, null);
            }
        }
    }

    public class Transform { public Vector3 position; }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) => (this.x, this.y) = (x, y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) => (this.x, this.y, this.z) = (x, y, z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Bounds { public Vector3 min, max; }

    public struct Color
    {
        public float r, g, b;
        public Color(float r, float g, float b) => (this.r, this.g, this.b) = (r, g, b);
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public class Camera : Behaviour
    {
        public static Camera main = new Camera();
        public float orthographicSize = 5, aspect = 16f / 9;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Application
    {
        public static bool quit;
        public static void Quit() => quit = true;
    }

    public static class Time { public static float time; }

    public enum KeyCode { Space, R, W, Keypad7, Keypad8, Keypad9, UpArrow, LeftArrow, RightArrow, Escape }

    public static class Input
    {
        static HashSet<KeyCode> held = new(), before = new();

        public static void SetKeys(IEnumerable<KeyCode> keys) => (before, held) = (held, new HashSet<KeyCode>(keys));

        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !before.Contains(key);
        /// <summary>
        /// Snaps to -1, 0 or 1 from the arrow keys only; Unity's default Horizontal axis also reads
        /// A and D and eases toward its value.
        /// </summary>
        public static float GetAxis(string axisName) => axisName != "Horizontal" ? 0 : GetKey(KeyCode.RightArrow) ? 1 : GetKey(KeyCode.LeftArrow) ? -1 : 0;
    }

    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    public class Sprite { }

    public class Collision2D { }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class SpriteRenderer : Component { public Sprite sprite; }

    public enum ForceMode2D { Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity = new Vector2(velocity.x + force.x / mass, velocity.y + force.y / mass);
    }

    public class Animator : Behaviour
    {
        public string state;
        public void Play(string stateName) => state = stateName;
    }
}

namespace UnityEngine.Tilemaps
{
    public class Tilemap : Component
    {
        public Bounds localBounds;
        /// <summary>
        /// Does nothing, while Unity shrinks the bounds to the cells in use.
        /// </summary>
        public void CompressBounds() { }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component { public Color color; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public int buildIndex; }

    public static class SceneManager
    {
        public static Scene active;
        public static int? requested;
        public static void LoadScene(int sceneBuildIndex) => requested = sceneBuildIndex;
        public static Scene GetActiveScene() => active;
    }
}

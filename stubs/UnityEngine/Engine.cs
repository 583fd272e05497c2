// A plain stand-in for the Unity engine, which cannot be had or run here: only the members that
// the scripts in src/ call, plus the few a host needs to drive it (marked "host"). There is no
// art, no sound device, no gravity and no collision detection.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Unlike Unity's Vector3, this stub has no other operators.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0f) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator *(Vector3 v, float f) => new Vector3(v.x * f, v.y * f, v.z * f);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    /// <summary>A 2D rotation: z is the angle in degrees.</summary>
    public struct Quaternion
    {
        public float z;
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1f; }
    }

    public class Object
    {
        internal bool dead;
        public static implicit operator bool(Object o) => o is not null && !o.dead;

        public static Transform Instantiate(Transform original, Vector3 position, Quaternion rotation)
        {
            var t = original.gameObject.Copy(original.gameObject.name + "(Clone)").transform;
            t.position = position;
            t.rotation = rotation;
            return t;
        }

        /// <summary>Removes the object, with its children, at the end of the frame.</summary>
        public static void Destroy(GameObject g)
        {
            if (g != null) { Loop.doomed.Add(g); }
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        bool prefab;
        internal List<Component> comps = new List<Component>();
        public Transform transform => (Transform)comps[0];

        /// <summary>Host: a new object in the scene, or with prefab set, one kept out of it until instantiated.</summary>
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            this.prefab = prefab;
            if (!prefab) { Loop.live.Add(this); }
            Add(new Transform());
        }

        /// <summary>Host.</summary>
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());

        Component Add(Component c)
        {
            c.gameObject = this;
            comps.Add(c);
            if (!prefab && c is MonoBehaviour m) { Loop.fresh.Add(m); }
            return c;
        }

        internal GameObject Copy(string n)
        {
            var g = new GameObject(n) { tag = tag };
            g.comps.Clear();
            foreach (var c in comps) { g.Add(c.Clone()); }
            foreach (var k in transform.kids) { k.gameObject.Copy(k.gameObject.name).transform.parent = g.transform; }
            return g;
        }

        public T GetComponent<T>() where T : Component => comps.OfType<T>().FirstOrDefault();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.kids.Select(k => k.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        public static GameObject Find(string name) => Loop.live.FirstOrDefault(g => g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Loop.live.Where(g => g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : Component
        {
            for (var t = transform; t != null; t = t.parent) {
                if (t.GetComponent<T>() is T c) { return c; }
            }
            return null;
        }

        /// <summary>
        /// A shallow field copy: references inside the cloned scripts still point at the original's
        /// objects, unlike Unity, which points references within the copied hierarchy at the
        /// copies.
        /// </summary>
        internal virtual Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform up;
        internal List<Transform> kids = new List<Transform>();
        public Quaternion rotation;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        /// <summary>A child's position is its parent's plus its own offset.</summary>
        public Vector3 position {
            // Only the parent's position is added; unlike Unity, the parent's rotation and scale
            // do not affect a child's position.
            get => up == null ? local : up.position + local;
            set => local = up == null ? value : value - up.position;
        }

        /// <summary>Set by the host.</summary>
        public Transform parent {
            get => up;
            // Keeps the stored offset, so the child's world position moves with the new parent,
            // unlike Unity, which keeps the world position. A null value throws here, whereas
            // Unity detaches the child.
            set { up = value; value.kids.Add(this); }
        }

        public void Rotate(Vector3 eulers) => rotation.z += eulers.z;
        public void Rotate(float x, float y, float z) => rotation.z += z;

        internal override Component Clone()
        {
            var t = (Transform)base.Clone();
            t.up = null;
            t.kids = new List<Transform>();
            return t;
        }
    }

    /// <summary>Blank: there is no art here.</summary>
    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Color color = new Color(1f, 1f, 1f);
        public Sprite sprite;
    }

    public class Rigidbody2D : Component
    {
        public Vector3 velocity;
    }

    public class Collider2D : Behaviour { }

    public struct ContactPoint2D
    {
        public Vector3 normal;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
    }

    /// <summary>There is no sound device: Play writes "sound NAME" on standard output.</summary>
    public class AudioSource : Behaviour
    {
        public void Play() => Console.WriteLine("sound " + gameObject.name);
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held only in memory for the run, unlike Unity, which keeps them on disk from one run to
        /// the next.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
        public static void SetInt(string key, int value) => ints[key] = value;
        public static void DeleteAll() => ints.Clear();
    }

    public enum KeyCode { A, D, S, W }

    public static class Input
    {
        /// <summary>Host: the keys held, whether Fire1 goes down this frame, and the mouse.</summary>
        public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static bool fire;
        public static Vector3 mousePosition;
        internal static HashSet<KeyCode> before = new HashSet<KeyCode>();

        public static bool GetKey(KeyCode k) => keys.Contains(k);
        public static bool GetKeyDown(KeyCode k) => keys.Contains(k) && !before.Contains(k);
        public static bool GetButtonDown(string button) => button == "Fire1" && fire;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800, whereas Unity gives the real screen width.
        /// </summary>
        public static int width => 800;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>Both ends included.</summary>
        public static float Range(float min, float max) => min + (max - min) * (rng.Next(0x1000001) / (float)0x1000000);
        /// <summary>The top excluded.</summary>
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180f;
        public static float Sin(float f) => MathF.Sin(f);
        public static float Cos(float f) => MathF.Cos(f);
        public static float Abs(float f) => MathF.Abs(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public enum CursorLockMode { None, Locked, Confined }

    public static class Cursor
    {
        public static CursorLockMode lockState;
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>The load takes effect at the end of the frame.</summary>
    public static class SceneManager
    {
        public static void LoadScene(string name) => Loop.next = name;
    }
}

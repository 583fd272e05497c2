// A plain stand-in for the Unity engine's player loop, of the stand-in's own: the host runs the
// frames through it and sends it the clicks and collisions that the engine would find.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Loop
    {
        /// <summary>Host: the objects of the scene, and what builds a scene by its name.</summary>
        public static readonly List<GameObject> live = new List<GameObject>();
        public static Action<string> build;
        internal static readonly List<MonoBehaviour> fresh = new List<MonoBehaviour>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static string next;

        /// <summary>
        /// One frame: Start on the new behaviours, Update on the live ones, each Rigidbody2D moved
        /// by its velocity; then what was destroyed goes, and a scene asked for is built.
        /// </summary>
        public static void Frame(float dt)
        {
            Time.deltaTime = dt;
            var starting = fresh.ToArray();
            fresh.Clear();
            foreach (var m in starting.Where(m => m)) {
                m.started = true;
                Call(m, "Start");
            }
            foreach (var g in live.ToArray()) {
                foreach (var m in g.comps.OfType<MonoBehaviour>().Where(m => m.started).ToArray()) { Call(m, "Update"); }
            }
            foreach (var g in live.ToArray()) {
                if (g.GetComponent<Rigidbody2D>() is Rigidbody2D r) { g.transform.position += r.velocity * dt; }
            }
            foreach (var g in doomed.ToArray()) { Kill(g); }
            doomed.Clear();
            Input.before = new HashSet<KeyCode>(Input.keys);
            Input.fire = false;
            if (next != null) {
                var n = next;
                Clear();
                build(n);
            }
        }

        /// <summary>Host: empties the scene.</summary>
        public static void Clear()
        {
            foreach (var g in live.ToArray()) { Kill(g); }
            fresh.Clear();
            doomed.Clear();
            next = null;
        }

        /// <summary>Host: a click on the object.</summary>
        public static void Click(GameObject g) => Send(g, "OnMouseDown");

        /// <summary>Host: two objects touch; a gets the contact normal, b its opposite.</summary>
        public static void Hit(GameObject a, GameObject b, Vector3 normal)
        {
            Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b, contacts = new[] { new ContactPoint2D { normal = normal } } });
            Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a, contacts = new[] { new ContactPoint2D { normal = normal * -1f } } });
        }

        static void Kill(GameObject g)
        {
            if (g.dead) { return; }
            g.dead = true;
            live.Remove(g);
            foreach (var c in g.comps) { c.dead = true; }
            foreach (var k in g.transform.kids.ToArray()) { Kill(k.gameObject); }
            g.transform.parent?.kids.Remove(g.transform);
        }

        static void Send(GameObject g, string message, params object[] args)
        {
            foreach (var m in g.comps.OfType<MonoBehaviour>().ToArray()) { Call(m, message, args); }
        }

        /// <summary>As the engine does, a script's exception is logged and the frame goes on.</summary>
        static void Call(MonoBehaviour m, string method, params object[] args)
        {
            try {
                m.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(m, args);
            } catch (TargetInvocationException e) {
                Debug.Log(e.InnerException);
            }
        }
    }
}

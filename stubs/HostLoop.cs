// Stand-in for the Unity engine's player loop (not a Unity class): it holds the scene's objects, loads
// scenes from the layouts the host registers, and runs frames, sending the scripts their messages by
// name as the engine does. The host (the example) sets the screen, registers the scenes and taps.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class HostLoop
    {
        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
        }

        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        public static bool quit;
        internal static string nextLevel;
        static float time;
        static readonly List<Routine> routines = new List<Routine>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        /// <summary>Every object is destroyed and the named scene's layout is built.</summary>
        public static void Load(string name)
        {
            foreach (var o in objects.ToArray())
                o.Remove();
            routines.Clear();
            touching.Clear();
            scenes[name]();
            Application.loadedLevelName = name;
            nextLevel = null;
        }

        public static void Press(Vector3 position)
        {
            Input.mousePosition = position;
            Input.held = Input.pressed = true;
        }

        public static void Release()
        {
            Input.held = false;
            Input.released = true;
        }

        public static void Frame()
        {
            // Objects added during a frame get Awake only on the next Frame; Unity calls Awake as
            // soon as the object is instantiated.
            foreach (var b in Behaviours().Where(b => !b.awoken))
            {
                b.awoken = true;
                Send(b, "Awake");
            }
            foreach (var b in Behaviours().Where(b => b.awoken && !b.started && b.enabled))
            {
                b.started = true;
                Send(b, "Start");
            }
            foreach (var b in Behaviours().Where(b => b.started))
                Send(b, "Update");
            foreach (var r in routines.ToArray())
            {
                if (!r.owner.gameObject.activeInHierarchy)
                    routines.Remove(r);
                else if (time >= r.resumeAt)
                    Step(r);
            }
            Triggers();
            foreach (var b in Behaviours().Where(b => b.started))
                Send(b, "OnGUI");
            Input.pressed = Input.released = false;
            time += Time.deltaTime;
            if (nextLevel != null)
                Load(nextLevel);
        }

        /// <summary>Runs up to the first yield at once.</summary>
        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            var r = new Routine { owner = owner, body = body };
            routines.Add(r);
            Step(r);
        }

        static void Step(Routine r)
        {
            if (!r.body.MoveNext())
                routines.Remove(r);
            else
                r.resumeAt = time + (r.body.Current is WaitForSeconds w ? w.seconds : Time.deltaTime);
        }

        static List<MonoBehaviour> Behaviours() =>
            objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            if (b.gameObject.activeInHierarchy && (b.enabled || message == "Awake"))
                b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        /// <summary>
        /// Each collider is a rectangle of its object's world scale, turned by its world z rotation. When two
        /// of different root objects begin to overlap, both objects' behaviours get OnTriggerEnter.
        /// </summary>
        static void Triggers()
        {
            // Trigger messages are sent here with no Rigidbody involved, whereas Unity sends
            // OnTriggerEnter only when at least one of the two objects has a Rigidbody.
            var colliders = objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider>())
                .Where(c => c != null && c.transform.lossyScale.x != 0 && c.transform.lossyScale.y != 0)
                .Select(c => (collider: c, corners: Corners(c.transform))).ToList();
            var now = new HashSet<(Collider, Collider)>();
            var begun = new List<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    var pair = (colliders[i].collider, colliders[j].collider);
                    if (pair.Item1.transform.root == pair.Item2.transform.root || !Overlap(colliders[i].corners, colliders[j].corners))
                        continue;
                    now.Add(pair);
                    if (!touching.Contains(pair))
                        begun.Add(pair);
                }
            touching = now;
            foreach (var (a, b) in begun)
            {
                foreach (var m in a.gameObject.components.OfType<MonoBehaviour>().ToList())
                    Send(m, "OnTriggerEnter", b);
                foreach (var m in b.gameObject.components.OfType<MonoBehaviour>().ToList())
                    Send(m, "OnTriggerEnter", a);
            }
        }

        static Vector3[] Corners(Transform t)
        {
            Vector3 p = t.position, s = t.lossyScale;
            float angle = t.eulerAngles.z;
            return new[] { (-1, -1), (1, -1), (-1, 1), (1, 1) }
                .Select(k => p + Transform.Turn(new Vector3(k.Item1 * s.x / 2, k.Item2 * s.y / 2), angle))
                .ToArray();
        }

        /// <summary>Separating axes: the two edge directions of each rectangle.</summary>
        static bool Overlap(Vector3[] a, Vector3[] b)
        {
            foreach (var q in new[] { a, b })
                for (int i = 1; i < 3; i++)
                {
                    float ax = q[i].x - q[0].x, ay = q[i].y - q[0].y;
                    Func<Vector3[], IEnumerable<float>> along = r => r.Select(p => p.x * ax + p.y * ay);
                    if (along(a).Max() < along(b).Min() || along(b).Max() < along(a).Min())
                        return false;
                }
            return true;
        }
    }
}

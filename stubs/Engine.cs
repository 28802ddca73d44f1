// Stand-in for the Unity engine (namespace UnityEngine, 4.x API): only the members the game's scripts
// call, plus what the example needs to lay out a scene. There is no renderer, audio or physics engine;
// HostLoop.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) : this(r, g, b, 1) { }
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);

        public static Color Lerp(Color from, Color to, float t)
        {
            t = t < 0 ? 0 : t > 1 ? 1 : t;
            return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector3 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public static class Mathf
    {
        public const float Deg2Rad = (float)(System.Math.PI / 180);
        public const float Rad2Deg = (float)(180 / System.Math.PI);
        public static int Clamp(int value, int min, int max) => value < min ? min : value > max ? max : value;
        public static float Cos(float f) => (float)System.Math.Cos(f);
        public static float Sin(float f) => (float)System.Math.Sin(f);

        public static float SmoothStep(float from, float to, float t)
        {
            t = t < 0 ? 0 : t > 1 ? 1 : t;
            return from + (to - from) * t * t * (3 - 2 * t);
        }

        /// <summary>One frame of a critically damped spring towards target.</summary>
        public static float SmoothDamp(float current, float target, ref float velocity, float smoothTime)
        {
            float omega = 2 / smoothTime, dt = Time.deltaTime, change = current - target;
            float decay = (float)System.Math.Exp(-omega * dt), push = (velocity + omega * change) * dt;
            velocity = (velocity - omega * push) * decay;
            return target + (change + push) * decay;
        }
    }

    public static class Random
    {
        static readonly System.Random numbers = new System.Random();
        public static int Range(int min, int max) => numbers.Next(min, max);
        public static float Range(float min, float max) => min + (float)numbers.NextDouble() * (max - min);
    }

    public static class Time
    {
        /// <summary>
        /// A fixed 1/60 s per frame, unlike Unity, which measures the time each frame actually
        /// took.
        /// </summary>
        public static float deltaTime => 1f / 60;
    }

    public static class Screen
    {
        /// <summary>
        /// Settable here so the host can choose a screen size; in Unity these are read-only.
        /// </summary>
        public static int width { get; set; }
        public static int height { get; set; }
    }

    public static class Debug
    {
        /// <summary>
        /// Always false here, whereas Unity gives true in the editor and in development builds.
        /// </summary>
        public static bool isDebugBuild => false;
    }

    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) => (object)o != null && !o.destroyed;
        /// <summary>
        /// Accepts only GameObjects, since the cast throws for a component; Unity also clones a
        /// component's object and returns the copy of the component.
        /// </summary>
        public static Object Instantiate(Object original) => ((GameObject)original).Copy(null);
        /// <summary>
        /// Destruction is immediate here, and a component argument throws at the cast; Unity delays
        /// destruction to the end of the frame and removes a single component when given one.
        /// </summary>
        public static void Destroy(Object o) => ((GameObject)o).Remove();
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();

        public GameObject() { transform = AddComponent<Transform>(); HostLoop.objects.Add(this); }
        public GameObject(string name) : this() { this.name = name; }

        public static GameObject Find(string name) => HostLoop.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// Only sets the flag; Unity also sends OnEnable or OnDisable to the object's scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            return c;
        }

        /// <summary>A deep copy with its components' fields and its children; a copied root is named "X(Clone)".</summary>
        internal GameObject Copy(Transform parent)
        {
            var go = new GameObject(parent == null ? name + "(Clone)" : name) { activeSelf = activeSelf };
            go.transform.parent = parent;
            go.transform.localPosition = transform.localPosition;
            go.transform.localScale = transform.localScale;
            go.transform.eulerAngles = transform.eulerAngles;
            go.components.AddRange(components.Where(c => !(c is Transform)).Select(c => c.Copy(go)));
            foreach (var child in transform.children)
                child.gameObject.Copy(go.transform);
            return go;
        }

        internal void Remove()
        {
            destroyed = true;
            HostLoop.objects.Remove(this);
            foreach (var child in transform.children)
                child.gameObject.Remove();
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();
        public Camera camera => GetComponent<Camera>();
        public ParticleSystem particleSystem => GetComponent<ParticleSystem>();
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        public T GetComponentInParent<T>() where T : Component =>
            GetComponent<T>() ?? transform.parent?.GetComponentInParent<T>();

        public T GetComponentInChildren<T>() where T : Component =>
            GetComponent<T>() ?? transform.children.Select(t => t.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        internal Component Copy(GameObject to)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = to;
            c.awoken = c.started = false;
            return c;
        }
    }

    /// <summary>Position and scale as set, rotation about z only; world values go through the parents.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        float localAngle;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        public Transform GetChild(int index) => children[index];
        internal Transform root => parent == null ? this : parent.root;

        internal Vector3 lossyScale
        {
            get
            {
                Vector3 s = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
                return new Vector3(s.x * localScale.x, s.y * localScale.y, s.z * localScale.z);
            }
        }

        public Vector3 eulerAngles
        {
            get => new Vector3(0, 0, (parent == null ? 0 : parent.eulerAngles.z) + localAngle);
            set => localAngle = value.z - (parent == null ? 0 : parent.eulerAngles.z);
        }

        public Vector3 position
        {
            get
            {
                if (parent == null)
                    return localPosition;
                Vector3 s = parent.lossyScale;
                return parent.position + Turn(new Vector3(localPosition.x * s.x, localPosition.y * s.y, localPosition.z * s.z), parent.eulerAngles.z);
            }
            set
            {
                if (parent == null)
                {
                    localPosition = value;
                    return;
                }
                Vector3 p = parent.position, s = parent.lossyScale;
                Vector3 d = Turn(new Vector3(value.x - p.x, value.y - p.y, value.z - p.z), -parent.eulerAngles.z);
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        internal static Vector3 Turn(Vector3 v, float degrees)
        {
            float c = Mathf.Cos(degrees * Mathf.Deg2Rad), s = Mathf.Sin(degrees * Mathf.Deg2Rad);
            return new Vector3(v.x * c - v.y * s, v.x * s + v.y * c, v.z);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine) => HostLoop.StartCoroutine(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForFixedUpdate { }
    public class WaitForEndOfFrame { }

    /// <summary>Position in screen fractions; the rect is centred on it, fontSize high and half that a letter wide.</summary>
    public class GUIText : Behaviour
    {
        public string text = "";
        public int fontSize;
        public Color color = new Color(1, 1, 1);

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            float w = fontSize * text.Length / 2f;
            return new Rect(p.x * Screen.width - w / 2, p.y * Screen.height - fontSize / 2f, w, fontSize);
        }
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Color color = new Color(1, 1, 1);
        public Rect pixelInset;

        public Rect GetScreenRect()
        {
            Vector3 p = transform.position;
            return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
        }
    }

    public class Texture : Object { }
    public class GUIStyle { }
    public enum ScaleMode { StretchToFill }

    public enum EventType { Repaint }

    /// <summary>The host sends OnGUI once a frame, as the repaint event.</summary>
    public class Event
    {
        public static Event current = new Event();
        public EventType type => EventType.Repaint;
    }

    /// <summary>Immediate-mode GUI: there is no renderer, so nothing is drawn.</summary>
    public static class GUI
    {
        public static Color color = new Color(1, 1, 1);
        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { }
        public static void Label(Rect position, string text) { }
    }

    public class Camera : Behaviour
    {
        public Color backgroundColor;
    }

    public class ParticleSystem : Component
    {
        public Color startColor;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    /// <summary>A trigger: HostLoop treats it as a rectangle of its object's world scale and rotation.</summary>
    public class Collider : Component { }

    public static class Resources
    {
        /// <summary>The art is missing: a blank placeholder of that name, outside the scene.</summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            var o = new T { name = path };
            HostLoop.objects.Remove(o as GameObject);
            return o;
        }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working folder, a "key=value" line each, for the next launch.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values => values ??= File.Exists(FileName)
            ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(kv => kv[0], kv => int.Parse(kv[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;

        /// <summary>
        /// Writes the whole file on every call, whereas Unity writes PlayerPrefs to disk on quit or
        /// on PlayerPrefs.Save.
        /// </summary>
        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            File.WriteAllLines(FileName, Values.Select(kv => kv.Key + "=" + kv.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FileName);
        }
    }

    /// <summary>Set by the host; the button edges hold for the one frame after a press or release.</summary>
    public static class Input
    {
        internal static bool held, pressed, released;
        public static Vector3 mousePosition { get; internal set; }
        /// <summary>
        /// The button number is ignored, so every button reads as the one mouse state; Unity keeps
        /// each button apart.
        /// </summary>
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonDown(int button) => pressed;
        public static bool GetMouseButtonUp(int button) => released;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        /// <summary>The scene is swapped at the end of the frame.</summary>
        public static void LoadLevel(string name) => HostLoop.nextLevel = name;
        public static void Quit() => HostLoop.quit = true;
    }
}

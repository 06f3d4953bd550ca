// Stand-in for the Unity engine, which can't run here: only the members that the game's scripts, the
// example and the tests call. It runs the scripts' messages in the engine's order, with sphere
// contacts, coroutines and a text GUI that records what each frame draws; Engine is the host's side.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        /// <summary>
        /// This is only a null check here; Unity's bool conversion is also false for a destroyed
        /// object.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null; }
        public override string ToString() { return name; }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            // Unlike Unity, which calls Awake as a component is added, this stub never sends
            // Awake; Start comes in the next Engine.Frame.
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// An unknown tag gives null here, while Unity throws for a tag not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy); }

        public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name && o.activeInHierarchy); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        Vector3 local, angles;
        Transform up;

        // A child keeps its offset from its parent.
        public Transform parent { get { return up; } set { Vector3 p = position; up = value; position = p; } }
        /// <summary>
        /// A child's position is its parent's position plus a fixed offset. Unlike Unity, the
        /// parent's rotation neither turns that offset nor carries over to the child's eulerAngles.
        /// </summary>
        public Vector3 position
        {
            get { return up == null ? local : up.position + local; }
            set { local = up == null ? value : value - up.position; }
        }
        public Vector3 eulerAngles
        {
            get { return angles; }
            set { angles = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360); }
        }
        public Vector3 forward { get { return Rotate(Vector3.forward); } }

        public void Translate(float x, float y, float z) { position += Rotate(new Vector3(x, y, z)); }
        public void Translate(Vector3 v) { Translate(v.x, v.y, v.z); }

        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            if (flat > 0 || d.y != 0)
                eulerAngles = new Vector3(Deg(Math.Atan2(-d.y, flat)), Deg(Math.Atan2(d.x, d.z)), 0);
        }

        static float Deg(double radians) { return (float)(radians * 180 / Math.PI); }

        // The engine's order: roll about z, then pitch about x, then yaw about y (left-handed).
        Vector3 Rotate(Vector3 v)
        {
            double x = angles.x * Math.PI / 180, y = angles.y * Math.PI / 180, z = angles.z * Math.PI / 180;
            v = new Vector3((float)(v.x * Math.Cos(z) - v.y * Math.Sin(z)), (float)(v.x * Math.Sin(z) + v.y * Math.Cos(z)), v.z);
            v = new Vector3(v.x, (float)(v.y * Math.Cos(x) - v.z * Math.Sin(x)), (float)(v.y * Math.Sin(x) + v.z * Math.Cos(x)));
            return new Vector3((float)(v.x * Math.Cos(y) + v.z * Math.Sin(y)), v.y, (float)(v.z * Math.Cos(y) - v.x * Math.Sin(y)));
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(this, routine); }
    }

    public class Collider : Component
    {
        public float radius = 0.5f;
        public bool isTrigger;
    }

    public class Collision
    {
        public Transform transform;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Play on a source that is already playing changes nothing here; Unity restarts the
            // clip from its beginning.
            if (!isPlaying) Console.WriteLine("Music plays");
            isPlaying = true;
        }

        public void Pause()
        {
            if (isPlaying) Console.WriteLine("Music paused");
            isPlaying = false;
        }
    }

    public class AudioClip : Object { }

    public class Animator : Component { }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float k) { return new Vector3(a.x * k, a.y * k, a.z * k); }
        public static float Distance(Vector3 a, Vector3 b) { Vector3 d = a - b; return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }
        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z); }
    }

    public struct Quaternion
    {
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Matrix4x4
    {
        public Vector3 lossyScale;
        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) { return new Matrix4x4 { lossyScale = scale }; }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }
        public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp(t, 0, 1); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        /// <summary>
        /// Both far edges count as inside here; Unity's Rect.Contains excludes xMax and yMax.
        /// </summary>
        public bool Contains(float px, float py) { return px >= x && px <= x + width && py >= y && py <= y + height; }
        /// <summary>
        /// This prints plain numbers, such as (540, 220, 200, 80), unlike Unity's labelled x:, y:,
        /// width:, height: format; the drawn lines and the tests rely on this form.
        /// </summary>
        public override string ToString() { return "(" + x + ", " + y + ", " + width + ", " + height + ")"; }
    }

    public class GUIStyle
    {
        public string name;
    }

    public static class GUI
    {
        public static Matrix4x4 matrix = Matrix4x4.TRS(new Vector3(0, 0, 0), Quaternion.identity, new Vector3(1, 1, 1));

        public static void Box(Rect rect, string text, GUIStyle style) { Draw("box", rect, text, style); }

        // True in the frame whose tap falls inside the rect; the first button hit takes the tap.
        public static bool Button(Rect rect, string text, GUIStyle style)
        {
            Rect onScreen = Draw("button", rect, text, style);
            if (!Engine.tapped || !onScreen.Contains(Engine.tapX, Engine.tapY)) return false;
            Engine.tapped = false;
            return true;
        }

        static Rect Draw(string kind, Rect r, string text, GUIStyle style)
        {
            Vector3 k = matrix.lossyScale;
            Rect onScreen = new Rect(r.x * k.x, r.y * k.y, r.width * k.x, r.height * k.y);
            Engine.drawn.Add(kind + " " + style.name + " " + onScreen + (text == "" ? "" : " \"" + text + "\""));
            return onScreen;
        }
    }

    public static class Screen
    {
        public static int width = 1280, height = 800;
    }

    public static class Time
    {
        public static float deltaTime, timeScale = 1;
        internal static float time;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        internal static readonly HashSet<string> buttons = new HashSet<string>();
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetButton(string name) { return buttons.Contains(name); }
        /// <summary>
        /// An axis never set reads 0 and an unknown button reads false; Unity throws an
        /// ArgumentException for names not set up in its input manager.
        /// </summary>
        public static float GetAxis(string name) { float v; axes.TryGetValue(name, out v); return v; }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are held in memory only and are lost when the process ends, whereas Unity keeps
        /// them on the device.
        /// </summary>
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) { ints[key] = value; }
        public static int GetInt(string key) { int v; ints.TryGetValue(key, out v); return v; }
        public static void DeleteAll() { ints.Clear(); }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }
        public static void LoadLevel(string name) { Engine.pending = name; }
        public static void OpenURL(string url) { Console.WriteLine("Opening " + url + " (no browser or store here)"); }

        public static void Quit()
        {
            Console.WriteLine("The game quits");
            Environment.Exit(0);
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
    }

    // The host's side: scene builders, the player loop and the device's input.
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        public static readonly List<string> drawn = new List<string>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();
        static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();
        internal static string pending;
        internal static bool tapped;
        internal static float tapX, tapY;

        public static void Register(string scene, Action build) { builders[scene] = build; }

        public static void Load(string scene)
        {
            objects.Clear();
            routines.Clear();
            contacts.Clear();
            started.Clear();
            Application.loadedLevelName = scene;
            builders[scene]();
            Console.WriteLine("Scene \"" + scene + "\" loaded");
        }

        public static void Tap(float x, float y) { tapped = true; tapX = x; tapY = y; }
        public static void Key(KeyCode key) { Input.down.Add(key); }
        public static void Axis(string name, float value) { Input.axes[name] = value; }

        public static void Button(string name, bool held)
        {
            if (held) Input.buttons.Add(name);
            else Input.buttons.Remove(name);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            // Every frame lasts a fixed 0.02 s and runs FixedUpdate exactly once; in Unity frame
            // time varies and FixedUpdate may run zero or several times per frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            Time.time += Time.deltaTime;
            drawn.Clear();
            List<MonoBehaviour> all = objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in all)
                if (b.gameObject.activeInHierarchy && started.Add(b)) Send(b, "Start");
            Each(all, "FixedUpdate");
            Contacts();
            Each(all, "Update");
            foreach (var r in routines.ToList())
            {
                if (!r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (Time.time >= r.at && routines.Remove(r)) Resume(r.owner, r.routine);
            }
            Each(all, "LateUpdate");
            Each(all, "OnGUI");
            Input.down.Clear();
            tapped = false;
            if (pending != null)
            {
                string scene = pending;
                pending = null;
                Load(scene);
            }
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        static void Each(List<MonoBehaviour> all, string message)
        {
            foreach (MonoBehaviour b in all)
                if (started.Contains(b)) Send(b, message);
        }

        // A message that throws is logged and the frame goes on.
        static void Send(MonoBehaviour b, string message, params object[] args)
        {
            MethodInfo m = b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null || !b.gameObject.activeInHierarchy) return;
            try { m.Invoke(b, args); }
            catch (TargetInvocationException e) { Debug.Log(e.InnerException); }
        }

        static void SendAll(Collider to, string message, object arg)
        {
            foreach (MonoBehaviour b in to.gameObject.components.OfType<MonoBehaviour>().ToList()) Send(b, message, arg);
        }

        // Two active spheres that start to overlap enter: a trigger's enter if either is a trigger.
        static void Contacts()
        {
            // Only spheres are tested, with no exit or stay messages and no Rigidbody needed;
            // Unity sends contact messages only when a Rigidbody is involved.
            List<Collider> on = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < on.Count; i++)
                for (int j = i + 1; j < on.Count; j++)
                    if (Vector3.Distance(on[i].transform.position, on[j].transform.position) < on[i].radius + on[j].radius)
                        now.Add((on[i], on[j]));
            foreach ((Collider a, Collider b) in now.Except(contacts).ToList())
            {
                if (a.isTrigger || b.isTrigger)
                {
                    SendAll(a, "OnTriggerEnter", b);
                    SendAll(b, "OnTriggerEnter", a);
                }
                else
                {
                    SendAll(a, "OnCollisionEnter", new Collision { transform = b.transform });
                    SendAll(b, "OnCollisionEnter", new Collision { transform = a.transform });
                }
            }
            contacts = now;
        }
    }
}

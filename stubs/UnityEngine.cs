// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement, UnityEngine.Events).
// Unity is not rebuilt: these are only the members the game's scripts call, and the Host class
// through which a console program plays Unity's part (scenes, frames, input). Nothing is drawn;
// a call whose effect lies outside the program prints one line "Type.Method: detail".
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text.Json;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }
        internal bool destroyed;

        static bool Alive(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }
        // As in Unity, a destroyed object tests false and equals null.
        public static implicit operator bool(Object obj) { return Alive(obj); }
        public static bool operator ==(Object a, Object b) { return Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true; }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj)
        {
            if (!obj) return;
            // Destruction takes effect at once here, whereas Unity waits until the end of the
            // current frame.
            obj.destroyed = true;
            if (obj is GameObject go)
            {
                Host.Objects.Remove(go);
                foreach (Component c in go.components.ToArray()) Destroy(c);
            }
            else if (obj is Component component)
            {
                component.gameObject.components.Remove(component);
                Host.Call(component, "OnDestroy");
            }
        }

        /// <summary>
        /// Only a GameObject is accepted here, whereas Unity also takes a component and keeps its
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target) { ((GameObject)target).keep = true; }

        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(original.activeSelf);
            copy.transform.position = original.transform.position;
            copy.transform.rotation = original.transform.rotation;
            // Components are shallow copies, so their references to other objects still point at
            // the original's. Unity points references inside the copied object at the copies.
            foreach (Component c in original.components)
                if (!(c is Transform)) copy.Add(c.Copy());
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Add(new Transform());
            Host.Objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get { return active; } }
        /// <summary>
        /// Activating an object runs no Awake or OnEnable here. In Unity, the first activation runs
        /// the Awake of components added while the object was inactive.
        /// </summary>
        public void SetActive(bool value) { active = value; }

        public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            c.name = name;
            // Unity's serializer gives every UnityEvent field an instance.
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                if (f.FieldType == typeof(UnityEvent) && f.GetValue(c) == null) f.SetValue(c, new UnityEvent());
            components.Add(c);
            if (active) Host.Call(c, "Awake");
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public static GameObject Find(string name) { return Host.Objects.Find(o => o.name == name && o.active); }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray()) received |= Host.Call(c, methodName, value);
            if (!received) Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal bool started;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy()
        {
            Component copy = (Component)MemberwiseClone();
            copy.started = false;
            return copy;
        }
    }

    public class MonoBehaviour : Component
    {
        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward { get { return rotation * new Vector3(0f, 0f, 1f); } }
    }

    public class Camera : Component
    {
        public static Camera main
        {
            // Here the first active object with a camera counts, whereas Unity picks the camera
            // tagged MainCamera.
            get { return Host.Objects.Where(o => o.activeSelf).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c); }
        }
    }

    public class Animator : Component
    {
        public float lookAtWeight;
        public Vector3 lookAtPosition;
        public void SetLookAtWeight(float weight) { lookAtWeight = weight; }
        public void SetLookAtPosition(Vector3 lookAtPosition) { this.lookAtPosition = lookAtPosition; }
    }

    public sealed class AudioClip : Object { }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Console.WriteLine("AudioSource.PlayOneShot: " + clip.name); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public static Quaternion identity { get { return new Quaternion { w = 1f }; } }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(q x v) + 2q x (q x v)
            float tx = 2f * (q.y * v.z - q.z * v.y), ty = 2f * (q.z * v.x - q.x * v.z), tz = 2f * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz, v.z + q.w * tz + q.x * ty - q.y * tx);
        }

        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w); }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Cos(float f) { return (float)Math.Cos(f); }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1f;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        public static bool GetButtonDown(string buttonName) { return Host.down.Contains(buttonName); }
        public static bool GetKey(KeyCode key) { return Host.down.Contains(key.ToString()); }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        /// <summary>
        /// This is always the Linux player, whatever system the program runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static string identifier { get { return "com.example.game"; } }
        public static string persistentDataPath { get { return Directory.CreateDirectory("PersistentData").FullName; } }
        public static void OpenURL(string url) { Console.WriteLine("Application.OpenURL: " + url); }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
            Host.QuitRequested = true;
        }
    }

    public static class SystemInfo
    {
        public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height = 8f) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    // Kept as text in a file under persistentDataPath, so a later run reads what Save wrote.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> prefs;
        static string file { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Dictionary<string, string> Prefs
        {
            get
            {
                return prefs ??= File.Exists(file)
                    ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(file))
                    : new Dictionary<string, string>();
            }
        }

        public static bool HasKey(string key) { return Prefs.ContainsKey(key); }
        public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out string v) ? int.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
        /// <summary>
        /// Sets change memory only, and nothing reaches the file until Save or DeleteAll. Unity
        /// also writes prefs when the application quits.
        /// </summary>
        public static void SetInt(string key, int value) { Prefs[key] = value.ToString(CultureInfo.InvariantCulture); }
        public static string GetString(string key) { return Prefs.TryGetValue(key, out string v) ? v : ""; }
        public static void SetString(string key, string value) { Prefs[key] = value; }
        public static void Save() { File.WriteAllText(file, JsonSerializer.Serialize(Prefs)); }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }

    public static class ScreenCapture
    {
        public static void CaptureScreenshot(string filename)
        {
            // The renderer is not rebuilt: the shot is a blank 1x1 PNG.
            string path = Path.Combine(Application.persistentDataPath, filename);
            // The file exists when the call returns here, whereas Unity writes it at the end of
            // the frame.
            File.WriteAllBytes(path, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAAAAAA6fptVAAAACklEQVR4nGNgAAAAAgABSK+kcQAAAABJRU5ErkJggg=="));
            Console.WriteLine("ScreenCapture.CaptureScreenshot: " + path);
        }
    }

    /// <summary>
    /// The host's side of the engine: scene builders, the frame loop and input.
    /// </summary>
    public static class Host
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        public static bool QuitRequested;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        internal static HashSet<string> down = new HashSet<string>();

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        internal static void Build(string name) { if (scenes.TryGetValue(name, out Action build)) build(); }

        /// <summary>Button or key name is down during the next frame.</summary>
        public static void Press(string name) { pressed.Add(name); }

        /// <summary>Start before an object's first Update, then Update, then OnAnimatorIK where there is an Animator.</summary>
        public static void Frame(float step)
        {
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;
            down = new HashSet<string>(pressed);
            pressed.Clear();
            foreach (string message in new[] { "Start", "Update", "OnAnimatorIK" })
                foreach (GameObject o in Objects.ToArray())
                    foreach (Component c in o.components.ToArray())
                    {
                        if (!(c is MonoBehaviour) || !c || !o.activeSelf || c.started == (message == "Start")) continue;
                        // Here OnAnimatorIK runs every frame on each script beside an Animator. In
                        // Unity it needs IK Pass enabled on a layer and runs once per such layer.
                        if (message == "OnAnimatorIK" && !o.GetComponent<Animator>()) continue;
                        c.started = true;
                        Call(c, message, 0);
                    }
            down.Clear();
        }

        internal static bool Call(Component c, string method, object arg = null)
        {
            MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return false;
            // An exception thrown by a script escapes from Frame here, whereas Unity logs it and
            // carries on with the next call.
            m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 1 ? new[] { arg } : null, null);
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName)
        {
            // The old objects go and the new scene is built within the call here, whereas Unity
            // completes a LoadScene in the next frame.
            Console.WriteLine("SceneManager.LoadScene: " + sceneName);
            foreach (GameObject o in Host.Objects.ToArray())
                if (!o.keep) Object.Destroy(o);
            active.name = sceneName;
            Host.Build(sceneName);
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) { calls += call; }
        public void Invoke() { calls?.Invoke(); }
    }
}

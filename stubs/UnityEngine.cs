// Stand-in for Unity's engine (UnityEngine): only the members that the game's scripts, example/ and the
// tests call. Nothing is drawn, played or simulated; the host's frame loop is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object obj) { return (object)obj != null && !obj.destroyed; }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Engine.Copy((GameObject)original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            // Destruction is immediate here and only flags the object: a destroyed component stays
            // in its object's list and GetComponent still returns it, and child objects are not
            // destroyed; Unity destroys at the end of the frame, removes the component and
            // destroys the children too.
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                Engine.objects.Remove(gameObject);
                foreach (Component component in gameObject.components) component.destroyed = true;
            }
        }

        // No scenes are loaded here, so every object is kept anyway.
        public static void DontDestroyOnLoad(Object target) { }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject gameObject in Engine.objects)
                if (gameObject.activeInHierarchy && gameObject.GetComponent<T>() is T found) return found;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)Attach(typeof(Transform));
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        /// <summary>
        /// No OnEnable or OnDisable is called when this changes, unlike Unity.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        public T GetComponent<T>()
        {
            foreach (Component component in components) if (component is T found) return found;
            return default(T);
        }

        public Component GetComponent(string type)
        {
            foreach (Component component in components) if (component.GetType().Name == type) return component;
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type)
        {
            Component component = Attach(type);
            Engine.Wake(component);
            return component;
        }

        internal Component Attach(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public static GameObject FindWithTag(string tag)
        {
            // Any string is accepted as a tag here; Unity throws when the tag is not defined.
            foreach (GameObject gameObject in Engine.objects) if (gameObject.tag == tag && gameObject.activeInHierarchy) return gameObject;
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.InvokeRepeating(this, methodName, time, repeatRate); }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable
    {
        /// <summary>
        /// A plain field: moving a parent does not move its children, unlike Unity's world
        /// position, which follows the hierarchy.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation;
        readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
            }
        }

        public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0f, 0f, 0f);
        public static readonly Vector3 up = new Vector3(0f, 1f, 0f);

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
    }

    // Kept as the Euler angles it was made from, applied as Unity applies them: z, then x, then y.
    public struct Quaternion
    {
        Vector3 angles;

        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { angles = new Vector3(x, y, z) }; }

        public Vector3 eulerAngles { get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); } }

        static float Wrap(float angle) { return (angle % 360f + 360f) % 360f; }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            double x = rotation.angles.x * Math.PI / 180, y = rotation.angles.y * Math.PI / 180, z = rotation.angles.z * Math.PI / 180;
            double x1 = point.x * Math.Cos(z) - point.y * Math.Sin(z), y1 = point.x * Math.Sin(z) + point.y * Math.Cos(z);
            double y2 = y1 * Math.Cos(x) - point.z * Math.Sin(x), z2 = y1 * Math.Sin(x) + point.z * Math.Cos(x);
            return new Vector3((float)(x1 * Math.Cos(y) + z2 * Math.Sin(y)), (float)y2, (float)(z2 * Math.Cos(y) - x1 * Math.Sin(y)));
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color white = new Color { r = 1f, g = 1f, b = 1f, a = 1f };
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        /// <summary>
        /// The max is never returned here, while Unity's float Range can return it.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public static class Input
    {
        // The host sets the axes, as a player's mouse would.
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static float GetAxis(string axisName) { return axes.TryGetValue(axisName, out float value) ? value : 0f; }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 s, where Unity gives the real time of the last frame.
        /// </summary>
        public static float deltaTime { get { return Engine.frame; } }
        /// <summary>
        /// Counts played frames, not wall-clock time as in Unity.
        /// </summary>
        public static float realtimeSinceStartup { get { return (float)Engine.time; } }
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 960 whatever the display, where Unity gives the real screen width.
        /// </summary>
        public static int width = 960;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only and never written to disk, unlike Unity, which keeps prefs between
        /// runs.
        /// </summary>
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) { return prefs.TryGetValue(key, out object value) && value is int i ? i : 0; }
        public static float GetFloat(string key) { return prefs.TryGetValue(key, out object value) && value is float f ? f : 0f; }
        public static string GetString(string key) { return (prefs.TryGetValue(key, out object value) ? value as string : null) ?? string.Empty; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void DeleteAll() { prefs.Clear(); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public enum RuntimePlatform { WindowsEditor, IPhonePlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.WindowsEditor;
        // No scenes are written: a load only records the level's name.
        public static string loadedLevelName;
        public static void LoadLevel(string name) { loadedLevelName = name; Debug.Log("LoadLevel " + name); }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class AudioClip : Object { }

    public static class AudioListener
    {
        public static float volume = 1f;
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        // The volume of the last clip played at a point.
        public static float clipVolume;
        // Nothing is played here.
        public void Play() { }
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { clipVolume = volume; }
    }

    public enum LightShadows { None, Hard }

    public class Light : Behaviour
    {
        public LightShadows shadows;
    }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
        public int particleCount;
        public void Emit(Vector3 pos, Vector3 velocity, float size, float energy, Color color, float rotation = 0f, float angularVelocity = 0f) { particleCount++; }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Rigidbody : Component
    {
        public bool freezeRotation;
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    public class HideInInspector : Attribute { }

    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}

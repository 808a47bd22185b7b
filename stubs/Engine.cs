// Stand-in for the Unity host's player loop, for example/ and the tests: AddComponent and Instantiate run
// Awake, then Main (Unity runs a UnityScript class's Main); each frame runs Start (as a coroutine where it
// returns IEnumerator) before a component's first Update, then Update, due InvokeRepeating calls, due
// coroutines and LateUpdate, skipping inactive objects. There is no physics: the host calls OnTriggerEnter.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        /// <summary>
        /// Fixed at 50 frames a second, so every frame is exactly 0.02 s, unlike Unity, whose frame
        /// time varies.
        /// </summary>
        const int framesPerSecond = 50;
        public const float frame = 1f / framesPerSecond;
        static long frames;
        internal static double time { get { return (double)frames / framesPerSecond; } }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<Repeat> repeats = new List<Repeat>();

        class Routine { public MonoBehaviour owner; public IEnumerator body; public double due; }
        class Repeat { public MonoBehaviour owner; public string method; public double due; public float rate; }

        // Plays frames for the given number of seconds.
        public static void Play(float seconds)
        {
            for (double end = time + seconds - frame / 2; time < end; ) Step();
        }

        // Forgets every object, routine, saved setting and plug-in state, as a fresh start of the game.
        public static void Reset()
        {
            objects.Clear();
            routines.Clear();
            repeats.Clear();
            frames = 0;
            PlayerPrefs.DeleteAll();
            Input.axes.Clear();
            Application.platform = RuntimePlatform.WindowsEditor;
            Application.loadedLevelName = null;
            AudioListener.volume = 1f;
            AudioSource.clipVolume = 0f;
            Prime31.AdMobAndroid.interstitialReady = Prime31.AdMobAndroid.bannerDestroyed = false;
            Prime31.AdMobAndroid.interstitialsShown = Prime31.AdMobAndroid.bannerRefreshes = 0;
            Prime31.GoogleIAB.consumed.Clear();
            SwiftSDK.shownAd = 0;
            Adunion4Unity.Instance = new Adunion4Unity();
        }

        static void Step()
        {
            frames++;
            Routine[] dueRoutines = routines.ToArray();
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject gameObject in objects.ToArray())
                if (gameObject.activeInHierarchy)
                    foreach (Component component in gameObject.components.ToArray())
                        if (component is MonoBehaviour behaviour && behaviour.enabled) live.Add(behaviour);
            foreach (MonoBehaviour behaviour in live)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    if (Call(behaviour, "Start") is IEnumerator start) StartCoroutine(behaviour, start);
                }
                Call(behaviour, "Update");
            }
            foreach (Repeat repeat in repeats.ToArray())
                if (Alive(repeat.owner) && time >= repeat.due)
                {
                    repeat.due += repeat.rate;
                    Call(repeat.owner, repeat.method);
                }
            foreach (Routine routine in dueRoutines)
                if (Alive(routine.owner) && time >= routine.due) Advance(routine);
            foreach (MonoBehaviour behaviour in live) Call(behaviour, "LateUpdate");
        }

        static bool Alive(MonoBehaviour owner) { return owner && owner.gameObject.activeInHierarchy; }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Advance(routine);
        }

        static void Advance(Routine routine)
        {
            if (!routine.body.MoveNext()) routines.Remove(routine);
            else if (routine.body.Current is WaitForSeconds wait) routine.due = time + wait.seconds;
            else routine.due = time;
        }

        internal static void InvokeRepeating(MonoBehaviour owner, string method, float delay, float rate)
        {
            repeats.Add(new Repeat { owner = owner, method = method, due = time + delay, rate = rate });
        }

        internal static void Wake(Component component)
        {
            Call(component, "Awake");
            Call(component, "Main");
        }

        static object Call(object target, string method)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            return info == null ? null : info.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
        }

        // Instantiate: copies the object with its components and children, pointing the copies' references
        // to the original's parts at their copies, as Unity does.
        internal static GameObject Copy(GameObject original, Vector3 position, Quaternion rotation)
        {
            Dictionary<object, object> copies = new Dictionary<object, object>();
            GameObject copy = Clone(original, copies);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (object part in copies.Values)
                if (part is Component && !(part is Transform))
                    foreach (FieldInfo field in Fields(part.GetType()))
                        if (field.GetValue(part) is object value && copies.TryGetValue(value, out object mapped)) field.SetValue(part, mapped);
            foreach (object part in copies.Values)
                if (part is MonoBehaviour behaviour) Wake(behaviour);
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<object, object> copies)
        {
            GameObject copy = new GameObject(original.name) { tag = original.tag, layer = original.layer };
            copy.SetActive(original.activeSelf);
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (Component component in original.components)
                if (!(component is Transform))
                {
                    Component part = copy.Attach(component.GetType());
                    // Every instance field is copied, private and NonSerialized ones included,
                    // while Unity's Instantiate copies only serialized fields.
                    foreach (FieldInfo field in Fields(component.GetType())) field.SetValue(part, field.GetValue(component));
                    copies[component] = part;
                }
            foreach (Transform child in original.transform) Clone(child.gameObject, copies).transform.parent = copy.transform;
            return copy;
        }

        // The fields a copy takes over: all but the engine's own bookkeeping.
        static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != typeof(Component); type = type.BaseType)
                if (type != typeof(MonoBehaviour))
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        yield return field;
        }
    }
}

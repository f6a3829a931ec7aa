// A stand-in for the Unity engine: the frame loop and the host's part (no renderer, no audio).
// The host builds a scene with new GameObject and AddComponent, then plays it with Frame, Tap and Key.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        internal static List<GameObject> scene = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static Dictionary<(System.Type, string), MethodInfo> methods = new Dictionary<(System.Type, string), MethodInfo>();

        internal static IEnumerable<GameObject> Live() => scene.Where(o => o.active && !o.dead);

        static List<MonoBehaviour> Scripts() => Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        /// <summary>A GameObject kept out of the scene, for Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            var prefab = new GameObject(name);
            scene.Remove(prefab);
            return prefab;
        }

        public static void Tap(Vector3 screenPoint) => Input.nextTap = screenPoint;

        public static void Key(KeyCode key) => Input.nextKeys.Add(key);

        public static void Reset()
        {
            foreach (var o in scene) o.dead = true;
            scene.Clear();
            routines.Clear();
            Physics2D.contacts.Clear();
            Time.time = 0;
            Time.timeScale = 1;
            Input.nextTap = null;
            Input.nextKeys.Clear();
            PlayerPrefs.values.Clear();
            Application.loadedLevel = 0;
            Application.loading = false;
        }

        public static void Frame()
        {
            // Each frame advances a fixed 0.02 s times timeScale, while Unity takes deltaTime from
            // real frame time.
            Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Input.down = Input.nextTap != null;
            if (Input.down) Input.mousePosition = Input.nextTap.Value;
            Input.nextTap = null;
            Input.keys = Input.nextKeys;
            Input.nextKeys = new HashSet<KeyCode>();

            // Objects built with new GameObject and AddComponent wake here, at the start of the
            // next Frame, not inside AddComponent as in Unity; clones wake at once in Clone.
            foreach (var s in Scripts()) Wake(s);
            foreach (var s in Scripts().Where(s => !s.started))
            {
                s.started = true;
                Send(s, "Start");
            }
            // Exactly one FixedUpdate and physics step run per frame, and none while timeScale is
            // 0. Unity runs zero or more fixed steps per frame, depending on elapsed time.
            if (Time.timeScale > 0)
            {
                float frame = Time.deltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                foreach (var s in Scripts()) Send(s, "FixedUpdate");
                Physics2D.Step();
                Time.deltaTime = frame;
            }
            foreach (var s in Scripts()) Send(s, "Update");
            foreach (var r in routines.ToList().Where(r => Time.time >= r.at))
            {
                routines.Remove(r);
                if (Alive(r.owner)) Run(r.owner, r.routine);
            }
            foreach (var a in Live().SelectMany(o => o.components.OfType<Animation>())) a.Advance(Time.deltaTime);

            foreach (var o in scene.Where(o => o.doomed)) o.dead = true;
            if (Application.loading)
            {
                foreach (var o in scene) o.dead = true;
                routines.Clear();
                Application.loading = false;
            }
            scene.RemoveAll(o => o.dead);
        }

        internal static bool Alive(Component c) => c.gameObject.active && !c.gameObject.dead;

        /// <summary>Awake then OnEnable, once, for a script on an active object.</summary>
        internal static void Wake(MonoBehaviour s)
        {
            if (s.awake || !Alive(s)) return;
            s.awake = true;
            Send(s, "Awake");
            Send(s, "OnEnable");
        }

        internal static void Send(MonoBehaviour s, string message, params object[] args)
        {
            if (!Alive(s)) return;
            var key = (s.GetType(), message);
            if (!methods.TryGetValue(key, out var method)) methods[key] = method = s.GetType().GetMethod(message, Flags);
            method?.Invoke(s, method.GetParameters().Length == 0 ? null : args);
        }

        internal static void Send(GameObject o, string message, object arg)
        {
            foreach (var s in o.components.OfType<MonoBehaviour>().ToList()) Send(s, message, arg);
        }

        /// <summary>Runs a coroutine to its next yield; WaitForSeconds puts it off by that time.</summary>
        internal static void Run(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext()) routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation)
        {
            // Only this object's own components are copied, each through Copy, with no child
            // objects cloned, unlike Unity's Instantiate.
            var o = new GameObject(original.name + "(Clone)") { tag = original.tag, active = original.active };
            o.components.Clear();
            foreach (var c in original.components)
            {
                var copy = c.Copy();
                copy.gameObject = o;
                if (copy is Transform t) o.transform = t;
                if (copy is MonoBehaviour s) s.awake = s.started = false;
                o.components.Add(copy);
            }
            o.transform.position = position;
            o.transform.rotation = rotation;
            o.transform.parent = null;
            foreach (var s in o.components.OfType<MonoBehaviour>().ToList()) Wake(s);
            return o;
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        internal static float time;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        internal static Vector3? nextTap;
        internal static bool down;
        internal static HashSet<KeyCode> keys = new HashSet<KeyCode>(), nextKeys = new HashSet<KeyCode>();

        public static Vector3 mousePosition { get; internal set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
    }

    /// <summary>Ints kept in memory; Save writes them to PlayerPrefs.txt, which the next run loads.</summary>
    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        internal static Dictionary<string, int> values = System.IO.File.Exists(File)
            ? System.IO.File.ReadAllLines(File).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static bool HasKey(string key) => values.ContainsKey(key);

        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void Save() => System.IO.File.WriteAllLines(File, values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Application
    {
        public static int loadedLevel;
        internal static bool loading;

        /// <summary>The scene is cleared at the end of the frame; static fields keep their values.</summary>
        public static void LoadLevel(int level)
        {
            loadedLevel = level;
            loading = true;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static int Range(int min, int max) => min < max ? random.Next(min, max) : min;

        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Mathf
    {
        public static int CeilToInt(float f) => (int)System.Math.Ceiling(f);

        public static float Round(float f) => (float)System.Math.Round(f);

        /// <summary>
        /// One Time.deltaTime step of a critically damped spring whose rate is 2 / smoothTime, solved exactly.
        /// </summary>
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            double rate = 2 / smoothTime, t = Time.deltaTime, offset = current - target;
            double drift = (currentVelocity + rate * offset) * t, decay = System.Math.Exp(-rate * t);
            currentVelocity = (float)((currentVelocity - rate * drift) * decay);
            return (float)(target + (offset + drift) * decay);
        }
    }
}

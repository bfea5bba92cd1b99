// A plain stand-in for Unity, the engine that hosts the game's scripts. It is not the engine: it
// holds only the members the scripts use, keeps objects in one list instead of a scene, draws,
// plays and simulates nothing, and has no physics world. Host.Frame does the host's part: it runs
// one frame of messages, coroutines and destroys, as Unity's player loop would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        public static implicit operator bool(Object o) => Alive(o);
        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();

        // Clones name, tag, position, rotation and components; children are not copied.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
            clone.activeSelf = false;
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var copy = (Component)c.MemberwiseClone();
                if (copy is MonoBehaviour b)
                {
                    // MemberwiseClone leaves arrays and other reference fields shared with the
                    // original. Unity's Instantiate gives the clone its own copies of serialized
                    // fields.
                    b.awoken = b.started = false;
                }
                clone.Attach(copy);
            }
            clone.SetActive(original.activeSelf);
            return clone;
        }

        public static void Destroy(Object obj, float t = 0)
        {
            Host.destroys.Add((obj, Time.time + t));
        }

        // No scene is ever unloaded here, so there is nothing to keep.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            all.Add(this);
        }

        public bool activeInHierarchy => activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            if (activeInHierarchy && c is MonoBehaviour b)
            {
                b.Activate();
            }
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public bool CompareTag(string tag) => this.tag == tag;

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy)
            {
                Propagate(value);
            }
        }

        void Propagate(bool on)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (on)
                {
                    b.Activate();
                }
                else
                {
                    b.Deactivate();
                }
            }
            foreach (var child in transform.children.Where(t => t.gameObject.activeSelf).ToArray())
            {
                child.gameObject.Propagate(on);
            }
        }

        internal void DestroyNow(bool unload)
        {
            foreach (var child in transform.children.ToArray())
            {
                child.gameObject.DestroyNow(unload);
            }
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                if (activeInHierarchy)
                {
                    b.Deactivate();
                }
                if (b.awoken && !unload)
                {
                    b.Send("OnDestroy");
                }
            }
            components.ForEach(c => c.destroyed = true);
            destroyed = true;
            transform.SetParent(null);
            all.Remove(this);
        }

        /// <summary>
        /// A tag that was never defined yields an empty array in this stub, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);

        // Stands in for physics and animation events: calls the method on every script of the object.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
            {
                b.Send(methodName, value);
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public bool CompareTag(string tag) => gameObject.CompareTag(tag);
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;

        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled != value && this is MonoBehaviour b && gameObject.activeInHierarchy)
                {
                    b.Send(value ? "OnEnable" : "OnDisable");
                }
                isEnabled = value;
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        internal object Send(string method, object value = null)
        {
            for (var type = GetType(); type != typeof(MonoBehaviour); type = type.BaseType)
            {
                var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == method);
                if (m != null)
                {
                    return m.Invoke(this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { value }, null);
                }
            }
            return null;
        }

        internal void Activate()
        {
            if (!awoken)
            {
                awoken = true;
                Send("Awake");
            }
            if (enabled)
            {
                Send("OnEnable");
            }
        }

        internal void Deactivate()
        {
            if (enabled)
            {
                Send("OnDisable");
            }
            Host.coroutines.RemoveAll(c => c.owner == this);
        }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            var c = new Coroutine { owner = this, routine = routine, method = routine.GetType().Name.Split('<', '>')[1] };
            Host.coroutines.Add(c);
            c.Step();
            return c;
        }

        public Coroutine StartCoroutine(string methodName, object value = null) => StartCoroutine((IEnumerator)Send(methodName, value));

        public void StopCoroutine(string methodName)
        {
            Host.coroutines.Where(c => c.owner == this && c.method == methodName).ToList().ForEach(c => c.done = true);
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
        int frame;
        float resumeAt;

        internal void Step()
        {
            if (done || !routine.MoveNext())
            {
                done = true;
                return;
            }
            frame = Host.frame;
            resumeAt = Time.time + (routine.Current is WaitForSeconds w ? w.seconds : 0);
        }

        internal bool Due => !done && Host.frame > frame && Host.Reached(resumeAt);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // The host's part, called by the example and the tests, never by the game's scripts.
    public static class Host
    {
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float at)> destroys = new List<(Object, float)>();
        internal static int frame;
        public static readonly List<string> Log = new List<string>();

        // A little slack lets sums of float frame steps reach the time they add up to.
        internal static bool Reached(float at) => Time.time + 1e-4f >= at;

        // One frame of the given seconds: Start where due, FixedUpdate, Update and LateUpdate,
        // then the coroutines and destroys that are due.
        public static void Frame(float seconds)
        {
            frame++;
            // FixedUpdate runs exactly once per frame, with the frame's own step. Unity instead
            // runs it on a fixed step, zero or more times per frame.
            Time.deltaTime = Time.fixedDeltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var running = GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();
            foreach (var b in running.Where(b => !b.started))
            {
                b.started = true;
                b.Send("Start");
            }
            foreach (var message in new[] { "FixedUpdate", "Update", "LateUpdate" })
            {
                foreach (var b in running.Where(b => b.enabled && b.gameObject.activeInHierarchy))
                {
                    b.Send(message);
                }
            }
            foreach (var source in GameObject.all.SelectMany(g => g.components.OfType<AudioSource>()).Where(s => s.isPlaying && s.clip != null))
            {
                source.time += seconds;
                if (source.time >= source.clip.length)
                {
                    source.Stop();
                }
            }
            foreach (var c in coroutines.Where(c => c.Due).ToList())
            {
                c.Step();
            }
            coroutines.RemoveAll(c => c.done);
            foreach (var d in destroys.Where(d => Reached(d.at)).ToList())
            {
                destroys.Remove(d);
                // The scripts destroy only game objects.
                ((GameObject)d.obj).DestroyNow(false);
            }
        }

        // Starts afresh: every object dropped (OnDisable runs, OnDestroy does not), prefs emptied,
        // time at zero and normal speed, the log cleared.
        public static void Reset()
        {
            foreach (var g in GameObject.all.Where(g => g.transform.parent == null).ToList())
            {
                g.DestroyNow(true);
            }
            GameObject.all.Clear();
            coroutines.Clear();
            destroys.Clear();
            Log.Clear();
            PlayerPrefs.DeleteAll();
            SceneManagement.SceneManager.active = default;
            Time.time = 0;
            Time.timeScale = 1;
            frame = 0;
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }

        public Vector3 forward => rotation * Vector3.forward;

        public void SetParent(Transform p)
        {
            parent?.children.Remove(this);
            parent = p;
            p?.children.Add(this);
        }

        public Transform GetChild(int index) => children[index];

        public void Translate(Vector3 translation) => position = position + rotation * translation;

        public void Rotate(Vector3 eulers) => rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);

        public void LookAt(Transform target) => rotation = Quaternion.LookRotation(target.position - position);
    }

    public class RectTransform : Transform
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public float sqrMagnitude => x * x + y * y + z * z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    // Rotations in degrees, applied as Unity does: z, then x, then y.
    public struct Quaternion
    {
        System.Numerics.Quaternion q;

        public static Quaternion identity => new Quaternion { q = System.Numerics.Quaternion.Identity };

        public static Quaternion Euler(float x, float y, float z)
        {
            const float rad = MathF.PI / 180;
            return new Quaternion { q = System.Numerics.Quaternion.CreateFromYawPitchRoll(y * rad, x * rad, z * rad) };
        }

        public static Quaternion LookRotation(Vector3 f)
        {
            const float deg = 180 / MathF.PI;
            return Euler(-MathF.Atan2(f.y, MathF.Sqrt(f.x * f.x + f.z * f.z)) * deg, MathF.Atan2(f.x, f.z) * deg, 0);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

        public static Vector3 operator *(Quaternion r, Vector3 v)
        {
            var t = System.Numerics.Vector3.Transform(new System.Numerics.Vector3(v.x, v.y, v.z), r.q);
            return new Vector3(t.X, t.Y, t.Z);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory and are lost when the process ends. Unity saves PlayerPrefs
        /// to disk.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue) => values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue) => values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteAll() => values.Clear();
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Log.Add(message.ToString());
            Console.WriteLine(message);
        }

        public static void LogError(object message) => Log("Error: " + message);
    }

    public static class Application
    {
        public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);

        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// NextDouble stays below 1, so max is never returned. Unity's float Range can return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public struct RaycastHit
    {
    }

    public static class Physics
    {
        // There is no physics world, so nothing is ever hit.
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = default;
            return false;
        }
    }

    public class Collider : Component
    {
    }

    // What a physics contact hands to OnCollisionEnter; the host makes it for SendMessage.
    public class Collision
    {
        public GameObject gameObject { get; }
        public Transform transform => gameObject.transform;
        public Collision(GameObject other) => gameObject = other;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    public class RuntimeAnimatorController : Object
    {
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out var v) && v;
    }

    public class Animation : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object
    {
        public float length;
    }

    // Plays nothing: it keeps the state a source would have, and a clip ends after its length.
    // Play restarts a playing clip and resumes a paused one.
    public class AudioSource : Behaviour
    {
        public float volume = 1, pitch = 1, time;
        public AudioClip clip;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (isPlaying)
            {
                time = 0;
            }
            isPlaying = true;
        }

        public void Pause() => isPlaying = false;

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log($"{name} one shot at {volume * volumeScale:0.00}");
        }
    }

    public class TrailRenderer : Component
    {
        public float time;
    }

    public class MeshRenderer : Behaviour
    {
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }

    public class Text : Behaviour
    {
        public string text = "";
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // No scene files exist: a load is recorded and logged.
    public static class SceneManager
    {
        internal static Scene active;

        /// <summary>
        /// Nothing is unloaded in this stub: the current objects stay alive and keep receiving
        /// frames. Unity destroys the old scene's objects when it loads a scene.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            active.name = sceneName;
            Debug.Log("LoadScene " + sceneName);
        }

        public static Scene GetActiveScene() => active;
    }
}

namespace UnityEngine.SocialPlatforms
{
    // StoreHandler names this namespace and uses none of it.
    public interface ISocialPlatform
    {
    }
}

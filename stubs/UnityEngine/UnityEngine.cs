// A stand-in for the Unity engine, not Unity itself: only the UnityEngine members that the scripts
// call, and a static Scene that the host steps a frame at a time. The console is its screen.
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

        /// <summary>
        /// Destroy acts at once here: the object leaves the scene and compares equal to null in the
        /// same frame, unlike Unity, which destroys it after the current frame's updates.
        /// </summary>
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                Scene.objects.Remove(gameObject);
                foreach (Component component in gameObject.components)
                {
                    component.destroyed = true;
                }
            }
            Debug.Log(obj.name + " destroyed");
        }

        /// <summary>
        /// The rotation argument is ignored and child objects are not copied, unlike Unity, which
        /// applies the rotation and clones the whole hierarchy.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Component
        {
            GameObject source = original.gameObject;
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.transform.position = position;
            foreach (Component component in source.components.Where(component => !(component is Transform)))
            {
                Component clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            return copy.components[source.components.IndexOf(original)] as T;
        }

        public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();
        static bool Alive(Object obj) => !(obj is null) && !obj.destroyed;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Scene.Resume(this, routine);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Scene.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Only this object's own flag changes and its children keep running, unlike Unity, where
        /// hiding a parent deactivates its children.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf != value)
            {
                activeSelf = value;
                Debug.Log(name + (value ? " shown" : " hidden"));
            }
        }
    }

    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        /// <summary>
        /// Parent rotation and scale are ignored, unlike Unity, so a child's world position is just
        /// the parent's plus its local offset.
        /// </summary>
        public Vector3 position
        {
            get => parent is null ? localPosition : parent.position + localPosition;
            set => localPosition = parent is null ? value : value - parent.position;
        }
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

        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);
        public float sqrMagnitude => x * x + y * y + z * z;
        public Vector3 normalized => sqrMagnitude > 1e-10f ? this * (1 / MathF.Sqrt(sqrMagnitude)) : new Vector3();
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public class Rigidbody2D : Component
    {
        /// <summary>
        /// Only stored: this stub simulates no gravity.
        /// </summary>
        public float gravityScale = 1;

        /// <summary>
        /// Moves at once, unlike Unity, which applies MovePosition during the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position)
        {
            transform.position = position;
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector3 size = new Vector3(1, 1, 0);

        internal float SqrGap(Vector3 point, Vector3 extra)
        {
            float dx = Math.Max(Math.Abs(point.x - transform.position.x) - (size.x + extra.x) / 2, 0);
            float dy = Math.Max(Math.Abs(point.y - transform.position.y) - (size.y + extra.y) / 2, 0);
            return dx * dx + dy * dy;
        }
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        /// <summary>
        /// A trigger stays set here, unlike Unity, which resets it once a transition consumes it.
        /// </summary>
        public void SetTrigger(string name)
        {
            parameters[name] = true;
            Debug.Log(gameObject.name + ": " + name);
        }

        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out bool value) && value;
    }

    public class AudioSource : Behaviour
    {
        float playingUntil;

        public bool isPlaying => Time.time < playingUntil;

        // No art: every clip is a second of silence.
        public void PlayOneShot(AudioClip clip)
        {
            playingUntil = Time.time + 1;
            Debug.Log(gameObject.name + " plays " + clip.name);
        }
    }

    public class AudioClip : Object
    {
    }

    public enum KeyCode
    {
        A, D, E, S, W
    }

    public static class Input
    {
        internal static KeyCode[] held = new KeyCode[0], last = held;

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !last.Contains(key);
        public static float GetAxisRaw(string axisName) => axisName == "Horizontal" ? Axis(KeyCode.D, KeyCode.A) : Axis(KeyCode.W, KeyCode.S);
        static float Axis(KeyCode positive, KeyCode negative) => (held.Contains(positive) ? 1 : 0) - (held.Contains(negative) ? 1 : 0);
    }

    public static class Physics2D
    {
        public static Collider2D OverlapCircle(Vector3 point, float radius)
        {
            return Scene.Active<BoxCollider2D>().FirstOrDefault(collider => collider.SqrGap(point, new Vector3()) <= radius * radius);
        }
    }

    public static class Time
    {
        /// <summary>
        /// Fixed at 0.02 here, whereas Unity's varies from frame to frame.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static float time { get; internal set; }
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The engine's loop: the host calls Step once a frame with the keys held.
    public static class Scene
    {
        internal static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine, float resumeAt)> routines = new List<(MonoBehaviour, IEnumerator, float)>();
        static List<(BoxCollider2D, BoxCollider2D)> touching = new List<(BoxCollider2D, BoxCollider2D)>();
        // Physics steps in a frame: in Unity none, one or more.
        public static int fixedSteps = 1;

        public static void Clear()
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            fixedSteps = 1;
            Input.held = Input.last = new KeyCode[0];
            Time.time = 0;
        }

        public static void Step(params KeyCode[] keys)
        {
            Input.last = Input.held;
            Input.held = keys;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().Where(behaviour => !behaviour.started).ToList())
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            for (int i = 0; i < fixedSteps; i++)
            {
                Send("FixedUpdate");
                Contacts();
            }
            Send("Update");
            foreach (var waiting in routines.Where(waiting => waiting.resumeAt <= Time.time).ToList())
            {
                routines.Remove(waiting);
                if (!waiting.owner.destroyed)
                {
                    Resume(waiting.owner, waiting.routine);
                }
            }
            Send("LateUpdate");
        }

        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // A routine started in Start, FixedUpdate or Update that yields anything but
                // WaitForSeconds resumes after Update in the same frame, unlike Unity, which waits
                // for the next frame.
                routines.Add((owner, routine, Time.time + (routine.Current is WaitForSeconds wait ? wait.seconds : 0)));
            }
        }

        internal static IEnumerable<T> Active<T>() where T : Behaviour
        {
            return objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).Where(component => component.enabled);
        }

        // Each touching pair is found, in both orders, before any message is sent.
        static void Contacts()
        {
            List<BoxCollider2D> colliders = Active<BoxCollider2D>().ToList();
            List<(BoxCollider2D, BoxCollider2D)> now = (from a in colliders from b in colliders where a.gameObject != b.gameObject && a.SqrGap(b.transform.position, b.size) == 0 select (a, b)).ToList();
            foreach ((BoxCollider2D a, BoxCollider2D b) in now)
            {
                bool trigger = a.isTrigger || b.isTrigger;
                if (!touching.Contains((a, b)))
                {
                    Touch(a, b, trigger ? "OnTriggerEnter2D" : "OnCollisionEnter2D");
                }
                if (trigger)
                {
                    Touch(a, b, "OnTriggerStay2D");
                }
            }
            // Separation sends only OnCollisionExit2D, and no OnTriggerExit2D or OnCollisionStay2D
            // is ever sent, unlike Unity, which sends both.
            foreach ((BoxCollider2D a, BoxCollider2D b) in touching.Where(pair => !now.Contains(pair) && !pair.Item1.isTrigger && !pair.Item2.isTrigger))
            {
                Touch(a, b, "OnCollisionExit2D");
            }
            touching = now;
        }

        static void Touch(BoxCollider2D self, BoxCollider2D other, string message)
        {
            foreach (MonoBehaviour behaviour in self.gameObject.components.OfType<MonoBehaviour>().ToList())
            {
                Send(behaviour, message, message.StartsWith("OnTrigger") ? other : new Collision2D { gameObject = other.gameObject });
            }
        }

        static void Send(string message)
        {
            foreach (MonoBehaviour behaviour in Active<MonoBehaviour>().ToList())
            {
                Send(behaviour, message);
            }
        }

        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null && behaviour.enabled && !behaviour.destroyed && behaviour.gameObject.activeSelf)
            {
                method.Invoke(behaviour, arguments);
            }
        }
    }
}

// Stand-in for the Unity engine (UnityEngine): only the members that src/ calls, plain C# with no rendering,
// physics or sound. The frame loop and the scene list that the host drives are in SceneManager.cs.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>
        /// Takes effect at once and removes the object from the scene list mid-frame, whereas Unity
        /// delays destruction to the frame's end. A destroyed component also stays in its object's
        /// list here, whereas Unity removes it.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null) return;
            obj.destroyed = true;
            if (obj is GameObject gameObject)
            {
                SceneManager.objects.Remove(gameObject);
                foreach (Component component in gameObject.components) component.destroyed = true;
            }
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target is Component component ? component.gameObject : (GameObject)target).keep = true;
        }

        // as in the engine, a destroyed object compares equal to null
        public static bool operator ==(Object a, Object b)
        {
            if (a is null || b is null) return (a is null || a.destroyed) && (b is null || b.destroyed);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        public readonly Transform transform;

        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        /// <summary>
        /// Only sets the flag: unlike Unity, it calls no OnEnable or OnDisable, and there are no
        /// children for the change to reach.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            return SceneManager.objects.Find(o => o.activeSelf && o.name == name);
        }

        public Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public T GetComponent<T>()
        {
            return GetComponents<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public static void print(object message)
        {
            Debug.Log(message);
        }

        public void Invoke(string methodName, float time)
        {
            SceneManager.invokes.Add((this, methodName, SceneManager.time + time));
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion { value = System.Numerics.Quaternion.Identity };

        // the scenes here have no parents, so an object's local position is its position
        public Vector3 localPosition
        {
            get { return position; }
            set { position = value; }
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

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            if (distance <= maxDistanceDelta) return target;
            float step = maxDistanceDelta / distance;
            Vector3 d = target - current;
            return new Vector3(current.x + d.x * step, current.y + d.y * step, current.z + d.z * step);
        }

        public override string ToString()
        {
            return $"({x:F1}, {y:F1}, {z:F1})";
        }
    }

    public struct Quaternion
    {
        internal System.Numerics.Quaternion value;

        // the rotation that turns the forward axis (z) to look along forward, with y up
        public static Quaternion LookRotation(Vector3 forward)
        {
            System.Numerics.Vector3 back = new System.Numerics.Vector3(-forward.x, -forward.y, -forward.z);
            System.Numerics.Matrix4x4 world = System.Numerics.Matrix4x4.CreateWorld(System.Numerics.Vector3.Zero, back, System.Numerics.Vector3.UnitY);
            return new Quaternion { value = System.Numerics.Quaternion.CreateFromRotationMatrix(world) };
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            return new Quaternion { value = System.Numerics.Quaternion.Slerp(a.value, b.value, Math.Clamp(t, 0, 1)) };
        }
    }

    public static class Time
    {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    // kept in memory for the run
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            ints.TryGetValue(key, out int value);
            return value;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        // as in the engine, the load takes effect at the end of the frame
        public static void LoadLevel(int index)
        {
            SceneManager.pending = index;
        }

        public static void LoadLevel(string name)
        {
            // An unknown name gives index -1, which Frame treats as no load, and nothing is
            // printed, whereas Unity logs an error.
            LoadLevel(SceneManager.scenes.FindIndex(s => s.name == name));
        }

        public static void OpenURL(string url)
        {
            // Prints the address instead of opening it, unlike Unity, which hands it to the system
            // browser.
            Console.WriteLine("OpenURL " + url);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
    }

    public class RuntimeAnimatorController : Object
    {
    }
}

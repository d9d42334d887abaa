// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.EventSystems) and for
// TextMeshPro (TMPro): only the members that the scripts and the example call, doing plainly what
// the engine does with them. It renders nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference is false here, whereas in Unity a destroyed object also tests
        /// false.
        /// </summary>
        public static implicit operator bool(Object o) => o is not null;

        /// <summary>
        /// In Unity, Destroy takes effect at the end of the frame and removes components too; this
        /// stub only deactivates a GameObject and drops it from Find's list, and it leaves any
        /// other Object untouched.
        /// </summary>
        public static void Destroy(Object o)
        {
            if (o is GameObject g)
            {
                g.SetActive(false);
                GameObject.all.Remove(g);
            }
        }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        readonly List<Component> components = new List<Component>();
        public readonly Transform transform = new Transform();
        public bool activeSelf = true;

        public GameObject(string name)
        {
            this.name = name;
            transform.gameObject = this;
            all.Add(this);
        }

        public static GameObject Find(string name) => all.Find(g => g.name == name && g.activeSelf);

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this, name = name };
            components.Add(c);
            Call(c, "Awake");
            if (activeSelf) Call(c, "OnEnable");
            return c;
        }

        public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

        public T GetComponentInParent<T>() where T : class =>
            GetComponent<T>() ?? transform.parent?.gameObject.GetComponentInParent<T>();

        public T GetComponentInChildren<T>() where T : class =>
            GetComponent<T>() ?? all.Where(g => g.transform.parent == transform)
                .Select(g => g.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);

        /// <summary>
        /// Children are not touched here, whereas in Unity deactivating a parent also disables the
        /// components on its active children.
        /// </summary>
        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            SendMessage(value ? "OnEnable" : "OnDisable");
        }

        public void SendMessage(string methodName)
        {
            foreach (var c in components.ToArray()) Call(c, methodName);
        }

        static void Call(Component c, string methodName) =>
            c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
                ?.Invoke(c, null);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
        public T GetComponentInParent<T>() where T : class => gameObject.GetComponentInParent<T>();
        public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Transform parent;
    }

    public class MonoBehaviour : Component { }

    public class Sprite : Object { }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
}

namespace UnityEngine.UI
{
    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Text : MonoBehaviour
    {
        public string text;
        public Color color = new Color(0, 0, 0, 1);
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem { }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.MonoBehaviour
    {
        public string text;
        public UnityEngine.Color color;
    }
}

// Stand-in for the Unity engine's objects and components (UnityEngine): only what the game, the example and the tests call.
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
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        private readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            all.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        /// <summary>
        /// Transform is a plain property here, not a component, so GetComponent&lt;Transform&gt;
        /// finds nothing, unlike Unity, where every GameObject has one.
        /// </summary>
        public Transform transform { get; } = new Transform();

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (!value)
                Engine.StopCoroutines(this);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        // As a loaded scene would, every public reference left empty gets an object named after it.
        private Component AddComponent(Type type)
        {
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            foreach (FieldInfo field in type.GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.GetValue(component) != null)
                    continue;
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(component, new GameObject(field.Name));
                else if (typeof(Component).IsAssignableFrom(field.FieldType))
                    field.SetValue(component, new GameObject(field.Name).AddComponent(field.FieldType));
            }
            // Awake runs at once even on an inactive object, unlike Unity, which waits until the
            // object is activated.
            Engine.Call(component, "Awake", null);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
                received |= Engine.Call(behaviour, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>
        /// Returns nothing here, unlike Unity, which returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.StartCoroutine(this, routine); }

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }
    }

    // No parent: the local values are the world's.
    public class Transform
    {
        public Vector3 position;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;
        public Vector3 localPosition { get { return position; } set { position = value; } }
    }

    public class Camera : Component { }
    public class TextMesh : Component { public string text; }
    public class Texture2D : Object { }
    public class AudioClip : Object { }
}

// A plain stand-in for the Unity engine, which is not rebuilt here: objects, components and the scene's registry.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// No == operator is defined here, so a destroyed object still differs from null, unlike Unity,
    /// where a destroyed object compares equal to null.
    /// </summary>
    public class Object
    {
        // Every GameObject of the loaded scene, in the order they were made.
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal bool destroyed;

        public string name { get; set; }

        // Copies the object with its components and their state; the copy joins the scene.
        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag };
            copy.activeSelf = original.activeSelf;
            copy.components.Clear();
            foreach (var component in original.components)
            {
                // MemberwiseClone is shallow, so a list or other reference field of the copy is
                // shared with the original, while Unity's Instantiate gives the copy its own
                // serialized lists.
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            return copy;
        }

        public static void Destroy(Object target)
        {
            if (target == null)
            {
                return;
            }
            // The object leaves the scene at once here, while Unity delays the actual destruction
            // until after the current Update loop.
            target.destroyed = true;
            if (target is GameObject gameObject)
            {
                scene.Remove(gameObject);
            }
            else if (target is Component component)
            {
                component.gameObject.components.Remove(component);
            }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            components.Add(new Transform { gameObject = this });
            scene.Add(this);
        }

        public Transform transform => (Transform)components[0];

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            // No Awake is called when a component is added, unlike Unity, which calls Awake at
            // once on an active object.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        // Calls the method of that name, private ones too, on every MonoBehaviour of the object.
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
            {
                behaviour.Call(methodName, value);
            }
        }

        public static GameObject Find(string name) => scene.FirstOrDefault(g => g.activeSelf && g.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.Euler(0, 0, 0);
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 eulerAngles => rotation.eulerAngles;
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal bool started;

        internal bool alive => !destroyed && !gameObject.destroyed && gameObject.activeSelf;

        public void StartCoroutine(IEnumerator routine) => PlayerLoop.Run(new PlayerLoop.Routine(this, routine));

        // Calls a message method as the engine does; an exception is logged and play goes on.
        internal void Call(string methodName, object value = null)
        {
            var key = (GetType(), methodName);
            if (!methods.TryGetValue(key, out var method))
            {
                method = methods[key] = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (method == null)
            {
                return;
            }
            try
            {
                method.Invoke(this, method.GetParameters().Length == 0 ? null : new[] { value });
            }
            catch (TargetInvocationException e)
            {
                Console.Error.WriteLine(e.InnerException);
            }
        }
    }
}

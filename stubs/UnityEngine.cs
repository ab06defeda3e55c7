// Stand-in for the Unity engine, which can't run here: only the members that src/ and example/ call.
// It loads no scenes and renders nothing; AddComponent and Destroy run a script's Awake, OnEnable,
// Start and OnDisable as the engine does.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        /// <summary>
        /// Empty here, while Unity keeps the object across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
        public static void Destroy(Object obj)
        {
            // Here destruction runs at once, accepts only a GameObject and calls only OnDisable;
            // Unity defers it to the end of the frame and also calls OnDestroy.
            GameObject gameObject = (GameObject)obj;
            Component[] removed = gameObject.components.ToArray();
            gameObject.components.Clear();
            foreach (Component component in removed)
            {
                component.Run("OnDisable");
            }
        }
    }
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public GameObject()
        {
            transform = new Transform { gameObject = this };
        }
        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }
        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Exists(required.requiredComponent.IsInstanceOfType))
                {
                    AddComponent(required.requiredComponent);
                }
            }
            Component component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            component.Run("Awake");
            if (components.Contains(component))
            {
                component.Run("OnEnable");
                // Start runs right away here, while Unity calls it just before the script's first
                // frame update.
                component.Run("Start");
            }
            return component;
        }
    }
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal void Run(string message)
        {
            GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
        }
    }
    public class Transform : Component
    {
    }
    public class MonoBehaviour : Component
    {
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type requiredComponent;
        public RequireComponent(Type requiredComponent)
        {
            this.requiredComponent = requiredComponent;
        }
    }
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out int value) ? value : 0;
        }
        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }
}

// Stands in for the Unity engine, which is not here: a plain object of the open scene that holds
// components. No physics, rendering or sound.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class GameObject
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            SceneManager.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // Active and still in the open scene.
        internal bool live
        {
            get { return activeSelf && SceneManager.objects.Contains(this); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            // No Awake or OnEnable runs here, unlike Unity, which calls them at once on an active
            // object. Scripts first run through Start in EngineHost.Run.
            T component = new T();
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            foreach (Component component in components)
            {
                if (component is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Calls the method of that name on each MonoBehaviour of this active object, with the value
        // where the method takes one.
        public void SendMessage(string methodName, object value = null)
        {
            if (!live)
            {
                return;
            }
            foreach (Component component in components.ToArray())
            {
                MonoBehaviour behaviour = component as MonoBehaviour;
                MethodInfo method = behaviour == null ? null : behaviour.Method(methodName);
                // A name with no receiver is skipped silently, unlike Unity's default, which logs
                // an error.
                if (method != null)
                {
                    behaviour.Call(method, method.GetParameters().Length == 0 ? null : new object[] { value });
                }
            }
        }

        public static GameObject Find(string name)
        {
            return SceneManager.objects.Find(o => o.activeSelf && o.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return SceneManager.objects.Find(o => o.activeSelf && o.tag == tag);
        }
    }

    public class Component
    {
        public GameObject gameObject;
        public bool enabled = true;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }
}

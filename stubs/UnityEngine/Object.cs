// A stand-in for the Unity engine (a host, not rebuilt): objects, components and the messages that the
// engine sends to scripts. Only what the game's scripts call, plus the host calls of Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            copy.active = false;
            copy.transform.position = position;
            foreach (var component in original.components)
            {
                var clone = (Component)component.MemberwiseClone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                copy.components.Add(clone);
            }
            // Here the copy is always activated, even when the original is inactive; Unity gives
            // the copy the original's active state.
            copy.SetActive(true);
            return copy;
        }

        public static void Destroy(GameObject obj, float t = 0f) => Engine.Destroy(obj, t);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public readonly Transform transform;
        internal readonly List<Component> components = new();
        internal bool active = true, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public GameObject gameObject => this;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (active && component is MonoBehaviour behaviour) behaviour.Enable();
            return component;
        }

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            // Deactivating calls no OnDisable here, unlike Unity.
            if (value)
                foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Enable();
        }

        // host: delivers a message (a contact, say) to every script of an active object
        public void SendMessage(string methodName, object value)
        {
            if (!active || destroyed) return;
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList()) behaviour.Call(methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);

        internal void Enable()
        {
            if (!awoken)
            {
                awoken = true;
                Call("Awake");
            }
            Call("OnEnable");
        }

        internal void Call(string methodName, object value = null)
        {
            if (gameObject.destroyed) return;
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            // A missing method is skipped silently here; Unity's SendMessage, with its default
            // options, reports a missing receiver as an error.
            if (method == null) return;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }
}

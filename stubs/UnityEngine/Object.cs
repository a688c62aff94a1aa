// A plain stand-in for the Unity engine: the scene's objects, their components and transforms.
// It renders nothing and holds only what the game's scripts, the example and the tests call.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A GameObject goes with its components; a component goes alone.
        public static void Destroy(Object obj)
        {
            obj.destroyed = true;
            if (obj is GameObject gameObject)
                foreach (Component component in gameObject.components)
                    component.destroyed = true;
        }

        // As in Unity, a destroyed object converts to false and compares equal to null.
        public static implicit operator bool(Object obj) => !ReferenceEquals(obj, null) && !obj.destroyed;
        public static bool operator ==(Object a, Object b) => a ? ReferenceEquals(a, b) : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object obj ? this == obj : base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public Renderer renderer => GetComponent<Renderer>();
        public GUIText guiText => GetComponent<GUIText>();
        public GUITexture guiTexture => GetComponent<GUITexture>();

        public Component GetComponent(Type type) => gameObject.components.Find(c => c && type.IsInstanceOfType(c));
        public Component GetComponent(string type) => gameObject.components.Find(c => c && c.GetType().Name == type);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        // Fills what Unity's serializer fills for a scene object: empty arrays, and new instances of
        // the [Serializable] classes that are not engine objects.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                Type type = field.FieldType;
                if (field.GetValue(component) != null)
                    continue;
                if (type.IsArray)
                    field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsClass && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Object).IsAssignableFrom(type) && type.GetConstructor(Type.EmptyTypes) != null)
                    field.SetValue(component, Activator.CreateInstance(type));
            }
            components.Add(component);
            Engine.awaking.Add(component);
            return component;
        }

        public void SetActiveRecursively(bool state)
        {
            active = state;
            foreach (GameObject child in Engine.objects.ToArray())
                if (ReferenceEquals(child.transform.parent, transform))
                    child.SetActiveRecursively(state);
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o && o.active && o.name == name);
    }

    // Positions are not rotated or scaled: world values are the parent's plus the local ones.
    public class Transform : Component
    {
        public Transform parent;
        public Vector3 localPosition;
        public Vector3 localEulerAngles;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            get => parent ? parent.position + localPosition : localPosition;
            set => localPosition = parent ? value - parent.position : value;
        }

        public Quaternion rotation
        {
            get => new Quaternion { eulerAngles = parent ? parent.rotation.eulerAngles + localEulerAngles : localEulerAngles };
            set => localEulerAngles = parent ? value.eulerAngles - parent.rotation.eulerAngles : value.eulerAngles;
        }
    }
}

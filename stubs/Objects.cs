// Stand-in for the Unity engine's object model (UnityEngine): Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform and RectTransform, with Instantiate copying a whole tree.
// No rendering; the frames, lifecycle and coroutines are run by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        [NonSerialized] internal bool destroyed;

        internal static bool Alive(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }

        public static implicit operator bool(Object o) { return Alive(o); }

        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) || !Alive(b))
            {
                return !Alive(a) && !Alive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Engine.Copy(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return (T)Engine.Copy(original, position, rotation);
        }

        public static void Destroy(Object obj)
        {
            if (!Alive(obj))
            {
                return;
            }
            if (obj is GameObject go)
            {
                go.transform.SetParent(null);
                go.MarkDestroyed();
            }
            else if (obj is Component c)
            {
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.activeInHierarchy && go.GetComponent<T>() is T found)
                {
                    return found;
                }
            }
            return null;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public Transform transform;
        [NonSerialized] internal List<Component> components = new List<Component>();
        [NonSerialized] internal bool active_self = true;
        [NonSerialized] internal bool prefab;
        [NonSerialized] internal int scene_no;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            scene_no = Engine.scene_no;
            transform = Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform();
            Attach(transform);
            foreach (Type type in components)
            {
                if (type != typeof(RectTransform))
                {
                    Attach((Component)Activator.CreateInstance(type));
                }
            }
            Engine.objects.Add(this);
        }

        public bool activeSelf { get { return active_self; } }
        public bool activeInHierarchy { get { return active_self && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.name = name;
            components.Add(c);
            if (c is MonoBehaviour b)
            {
                Engine.behaviours.Add(b);
            }
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active_self = value;
            if (!was && activeInHierarchy && Engine.InScene(this))
            {
                Engine.Awaken(this);
            }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found && Alive(c))
                {
                    return found;
                }
            }
            return default(T);
        }

        public Component GetComponent(Type type)
        {
            foreach (Component c in components)
            {
                if (type.IsInstanceOfType(c) && Alive(c))
                {
                    return c;
                }
            }
            return null;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            if (typeof(T) == typeof(Rigidbody) && GetComponent<Rigidbody>() != null)
            {
                return null;
            }
            T c = new T();
            Attach(c);
            if (activeInHierarchy && Engine.InScene(this))
            {
                Engine.Awaken(this);
            }
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        internal void MarkDestroyed()
        {
            destroyed = true;
            foreach (Component c in components)
            {
                c.destroyed = true;
            }
            foreach (Transform child in transform.children)
            {
                child.gameObject.MarkDestroyed();
            }
        }
    }

    public class Component : Object
    {
        [NonSerialized] public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            return Engine.Run(this, routine, null);
        }

        public Coroutine StartCoroutine(string methodName)
        {
            return Engine.Run(this, (IEnumerator)Engine.Call(this, methodName), methodName);
        }

        public void StopCoroutine(string methodName)
        {
            foreach (Coroutine c in Engine.coroutines)
            {
                if (c.owner == this && c.method == methodName)
                {
                    c.done = true;
                }
            }
        }
    }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal string method;
        internal IEnumerator routine;
        internal object waiting;
        internal float resume_at;
        internal int frame;
        internal bool done;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        [NonSerialized] internal Transform parent_transform;
        [NonSerialized] internal List<Transform> children = new List<Transform>();

        public Transform parent { get { return parent_transform; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.localScale, localPosition); }
            set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }

        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void SetParent(Transform p)
        {
            Vector3 world_position = position;
            Quaternion world_rotation = rotation;
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent_transform = p;
            if (p != null)
            {
                p.children.Add(this);
            }
            position = world_position;
            rotation = world_rotation;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            localRotation = localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
        }

        public Vector3 InverseTransformDirection(Vector3 direction) { return Quaternion.Inverse(rotation) * direction; }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        public Vector2 anchoredPosition;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspectorAttribute : Attribute
    {
    }
}

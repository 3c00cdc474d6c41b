// Stand-in for the Unity engine (not Unity's code): GameObject, Component, Behaviour,
// MonoBehaviour and Transform.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        // live: has been through a frame's Start pass; dying: Destroy was called on it.
        internal bool live, dying, prefab;

        public Transform transform { get; }
        public string tag { get; set; } = "Untagged";

        /// <summary>Creates an object in the current scene.</summary>
        public GameObject(string name) : this(name, false) { }

        GameObject(string name, bool isPrefab)
        {
            this.name = name;
            prefab = isPrefab;
            transform = new Transform();
            transform.gameObject = this;
            if (!prefab) Engine.Add(this);
        }

        /// <summary>
        /// Host only: an object that belongs to no scene, to be copied by Instantiate.
        /// </summary>
        public static GameObject Prefab(string name) => new GameObject(name, true);

        public bool activeInHierarchy =>
            active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>()
        {
            foreach (var c in components)
            {
                if (c is T t) return t;
            }
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            Attach(c);
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        /// <summary>An active object of the current scene with this name, or null.</summary>
        public static GameObject Find(string name)
        {
            foreach (var go in Engine.SceneObjects)
            {
                if (go.name == name && go.activeInHierarchy && !go.destroyed) return go;
            }
            return null;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    /// <summary>
    /// Start, Update, FixedUpdate and OnTrigger*2D are found by name, private or public, and
    /// called by the engine loop.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    /// <summary>
    /// Without a parent, position and localPosition are the same; with one, position is the
    /// parent's position plus localPosition (no rotation or scale is applied).
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Transform parent { get; private set; }

        public Vector3 localPosition { get; set; }

        public Vector3 position
        {
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public void SetParent(Transform newParent)
        {
            var world = position;
            parent = newParent;
            position = world;
        }

        public void Rotate(float xAngle, float yAngle, float zAngle)
        {
            rotation = Quaternion.Euler(rotation.eulerAngles + new Vector3(xAngle, yAngle, zAngle));
        }
    }
}

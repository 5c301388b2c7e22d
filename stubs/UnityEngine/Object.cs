// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component,
// Behaviour, MonoBehaviour, Transform, RectTransform). Not the engine: only the members that the
// game's scripts call, with the behaviour that they rely on. Nothing is drawn.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public string name { get; set; }

        // As in the engine, a destroyed object is false as a bool and equals null.
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = !a, bNull = !b;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public override bool Equals(object other) => base.Equals(other);

        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Copies the object with its children and components; the copy is a new root
        /// object at the given position and wakes at once.</summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // Only a GameObject original can be copied here, and the rotation is ignored, unlike
            // Unity, which also clones from a component and applies the rotation.
            GameObject copy = (original as GameObject).Copy();
            copy.transform.position = position;
            if (copy.activeInHierarchy)
                Engine.Activate(copy, true);
            return copy as T;
        }

        /// <summary>Deferred: the object stays where it is until the end of the current frame.</summary>
        public static void Destroy(Object obj)
        {
            // A component passed here is no GameObject, so the end of the frame skips it and
            // nothing happens, unlike Unity, which removes the component.
            if (obj)
                Engine.destroyQueue.Add(obj as GameObject);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool activeSelfValue = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform in this stub, unlike Unity, where a new GameObject
            // gets a plain Transform.
            transform = new RectTransform { gameObject = this };
            components.Add(transform);
            Engine.roots.Add(this);
        }

        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => activeSelfValue && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);
        public bool active => activeInHierarchy;

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            activeSelfValue = value;
            if (activeInHierarchy != was)
                Engine.Activate(this, !was);
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found)
                    return found;
            return default;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            if (activeInHierarchy)
                Engine.Wake(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag that is not defined gives null here, unlike Unity, which throws.
            foreach (GameObject go in Engine.All())
                if (go.tag == tag && go.activeInHierarchy)
                    return go;
            return null;
        }

        internal GameObject Copy()
        {
            var go = new GameObject(name) { tag = tag, activeSelfValue = activeSelfValue };
            transform.CopyTo(go.transform);
            for (int i = 1; i < components.Count; i++)
                go.components.Add(components[i].CloneFor(go));
            foreach (Transform child in transform.children)
                child.gameObject.Copy().transform.Attach(go.transform);
            return go;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (enabledValue == value)
                    return;
                enabledValue = value;
                if (gameObject.activeInHierarchy && this is MonoBehaviour script)
                    Engine.Send(script, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        internal override Component CloneFor(GameObject owner)
        {
            var c = (MonoBehaviour)base.CloneFor(owner);
            c.awoken = c.started = false;
            return c;
        }
    }

    public class Transform : Component
    {
        internal Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition, eulerAngles;

        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Transform parent => parentValue;
        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public Vector3 position
        {
            // The world position is only the sum of local positions up the parents, unlike Unity,
            // which also applies their rotation and scale.
            get => parentValue is null ? localPosition : parentValue.position + localPosition;
            set => localPosition = parentValue is null ? value : value - parentValue.position;
        }

        /// <summary>Moves the object under the new parent at once, keeping its place on screen; the
        /// object wakes or sleeps if that changes whether it is active.</summary>
        public void SetParent(Transform newParent)
        {
            bool was = gameObject.activeInHierarchy;
            Vector3 world = position;
            Attach(newParent);
            position = world;
            if (gameObject.activeInHierarchy != was)
                Engine.Activate(gameObject, !was);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle) => eulerAngles += new Vector3(xAngle, yAngle, zAngle);

        internal void Detach()
        {
            if (parentValue is null)
                Engine.roots.Remove(gameObject);
            else
                parentValue.children.Remove(this);
        }

        internal void Attach(Transform newParent)
        {
            Detach();
            parentValue = newParent;
            if (newParent is null)
                Engine.roots.Add(gameObject);
            else
                newParent.children.Add(this);
        }

        internal virtual void CopyTo(Transform copy)
        {
            copy.localPosition = localPosition;
            copy.eulerAngles = eulerAngles;
            copy.localScale = localScale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchorMin, anchorMax, pivot;

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = value;
        }

        internal override void CopyTo(Transform copy)
        {
            base.CopyTo(copy);
            var rect = (RectTransform)copy;
            rect.anchorMin = anchorMin;
            rect.anchorMax = anchorMax;
            rect.pivot = pivot;
        }
    }
}

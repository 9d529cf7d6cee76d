// Stand-in for Unity (not Unity's code): the object model that src/ uses, written from its calls.
// GameObjects live in the scene that EngineHost steps; a prefab is one that the host keeps out.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        public HideFlags hideFlags;
        internal bool destroyed;

        // `if (obj)` holds for an object that exists and is not destroyed.
        public static bool operator true(Object obj)
        {
            // Only `if (obj)` sees destruction here: `obj == null` stays false for a destroyed
            // object, unlike Unity, where it compares equal to null.
            return obj != null && !obj.destroyed;
        }

        public static bool operator false(Object obj)
        {
            return obj == null || obj.destroyed;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = original.copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        public static void Destroy(Object obj)
        {
            // Only a flag is set, and at once, so `if (obj)` fails in the same frame, where Unity
            // waits until the frame ends; a destroyed component stays on its object and still gets
            // Update, since Step checks only the object.
            obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            EngineHost.objects.Add(this);
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        // Active with all its parents, and not destroyed.
        internal bool live
        {
            get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.live); }
        }

        internal bool gone
        {
            get { return destroyed || (transform.parent != null && transform.parent.gameObject.gone); }
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
            {
                if (c is T found)
                {
                    return found;
                }
            }
            return default(T);
        }

        // Public List fields start empty, as the serializer leaves them. A Transform replaces the
        // object's Transform (a RectTransform, say), keeping its place.
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            {
                if (field.FieldType.IsGenericType && field.FieldType.GetGenericTypeDefinition() == typeof(List<>) && field.GetValue(component) == null)
                {
                    field.SetValue(component, Activator.CreateInstance(field.FieldType));
                }
            }
            if (component is Transform t)
            {
                if (transform != null)
                {
                    t.parent = transform.parent;
                    t.position = transform.position;
                    t.rotation = transform.rotation;
                    t.localScale = transform.localScale;
                    transform.parent = null;
                    components.Remove(transform);
                }
                transform = t;
            }
            components.Add(component);
            return component;
        }

        public static GameObject Find(string name)
        {
            return EngineHost.objects.Find(o => o.live && o.name == name);
        }

        // Copies the object, its components (fields as they are) and its children into the scene.
        internal GameObject copy(Transform parent)
        {
            GameObject clone = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, active = active };
            clone.components.Clear();
            foreach (Component c in components)
            {
                Component part = c.copy(clone);
                clone.components.Add(part);
                if (part is Transform t)
                {
                    clone.transform = t;
                }
            }
            clone.transform.parent = parent;
            clone.transform.localPosition = transform.localPosition;
            foreach (Transform child in transform.children)
            {
                child.gameObject.copy(clone.transform);
            }
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public string tag
        {
            get { return gameObject.tag; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component copy(GameObject owner)
        {
            // MemberwiseClone shares reference fields: a List in the copy is the original's list,
            // and a field pointing into the original's hierarchy still points there, whereas
            // Unity's Instantiate gives serialized lists their own copy and redirects such
            // references to the copy.
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            EngineHost.invokes.Add(new EngineHost.Invoke { target = this, method = methodName, next = Time.time + time, rate = repeatRate });
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        // A child follows its parent's position; the parents' rotation and scale are left out.
        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
            }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // Turns about the local axis.
        public void Rotate(Vector3 axis, float angle)
        {
            rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }

        internal override Component copy(GameObject owner)
        {
            Transform t = (Transform)base.copy(owner);
            t.parentTransform = null;
            t.children = new List<Transform>();
            return t;
        }
    }

    public class RectTransform : Transform
    {
    }
}

// A stand-in for the Unity engine: objects, components and behaviours, only as far as the
// game's scripts and the example host use them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        public HideFlags hideFlags;
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null and is false as a bool.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return base.Equals(other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static GameObject Instantiate(GameObject original, Transform parent = null)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.tag = original.tag;
            copy.activeSelf = original.activeSelf;
            copy.transform.position = original.transform.position;
            copy.transform.localRotation = original.transform.localRotation;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.parent = parent;
            foreach (Component component in original.components)
            {
                if (component is Transform) continue;
                // Only the object's own components are copied, shallowly. Its children are not
                // copied, and references inside the cloned components still point at the
                // original's objects. Unity instead copies the whole hierarchy and redirects
                // references within it to the copies.
                Component clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour behaviour) behaviour.started = false;
                copy.Attach(clone);
            }
            return copy;
        }

        public static void Destroy(Object obj) { Engine.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject kept = target is Component component ? component.gameObject : (GameObject)target;
            kept.kept = true;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool kept, prefab;

        public GameObject(string name) : this(name, false) { }

        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            this.prefab = prefab;
            if (!prefab) Engine.objects.Add(this);
            transform = new Transform();
            Attach(transform);
        }

        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public void SetActive(bool value) { activeSelf = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            return component;
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.Where(c => !c.destroyed).OfType<T>().ToArray();
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (component is MonoBehaviour behaviour && !prefab)
            {
                Engine.behaviours.Add(behaviour);
                // Awake runs as soon as the component is attached, even on an inactive object,
                // unlike Unity, which waits until the object is active in the hierarchy.
                Engine.Call(behaviour, "Awake");
            }
        }

        public T GetComponent<T>() where T : Component { return GetComponents<T>().FirstOrDefault(); }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Coroutine { owner = this, routine = routine }); }

        public void StartCoroutine(string methodName)
        {
            MethodInfo method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            StartCoroutine((IEnumerator)method.Invoke(this, null));
        }

        public void StopAllCoroutines() { Engine.Stop(this); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Quaternion localRotation = Quaternion.identity;
        public Transform parent;

        // Positions are world values, so only the scale and the activity follow the parents.
        public Vector3 lossyScale
        {
            get
            {
                Vector3 scale = parent == null ? new Vector3(1, 1, 1) : parent.lossyScale;
                return new Vector3(scale.x * localScale.x, scale.y * localScale.y, scale.z * localScale.z);
            }
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 d = worldPosition - position;
            float toDegrees = 180f / (float)System.Math.PI;
            float yaw = (float)System.Math.Atan2(d.x, d.z) * toDegrees;
            float pitch = -(float)System.Math.Atan2(d.y, System.Math.Sqrt(d.x * d.x + d.z * d.z)) * toDegrees;
            localRotation = Quaternion.Euler(new Vector3(pitch, yaw, 0));
        }

        public void Translate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            Vector3 move = new Vector3(x, y, z);
            position += relativeTo == Space.Self ? localRotation * move : move;
        }
    }
}

// Stand-in for Unity's object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform): objects in the loaded scene, their components, activation and script messages.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        /// <summary>As in Unity, a destroyed object compares equal to null.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => o != null;
        public override bool Equals(object o) => o is Object other ? this == other : o == null && destroyed;
        public override int GetHashCode() => base.GetHashCode();

        public static void Destroy(Object o) => Destroy(o, 0);
        public static void Destroy(Object o, float t)
        {
            if (o != null) Engine.destroys.Add((o, Time.time + t));
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = source.Copy(null);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            Engine.Refresh(copy);
            return original is GameObject ? copy as T : copy.GetComponent(original.GetType()) as T;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Engine.objects.Add(this);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy =>
            active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            Engine.Refresh(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { gameObject = this };
            components.Add(c);
            Engine.Refresh(this);
            return c;
        }

        /// <summary>As in Unity, a destroyed object can no longer be used.</summary>
        public T GetComponent<T>() =>
            destroyed ? throw new MissingReferenceException(name + " has been destroyed") : components.OfType<T>().FirstOrDefault();
        /// <summary>
        /// This overload and the next two skip the destroyed check that GetComponent&lt;T&gt;
        /// makes, so they still return the components of a destroyed object, where Unity throws
        /// MissingReferenceException.
        /// </summary>
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();
        public Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        /// <summary>
        /// This stub matches only the whole name, while Unity's Find also takes a path through the
        /// hierarchy separated by '/'.
        /// </summary>
        public static GameObject Find(string name) =>
            Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.FirstOrDefault(o => o.tag == tag && o.activeInHierarchy);

        /// <summary>Calls the named method, public or private, on each of its MonoBehaviours.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour mb in components.OfType<MonoBehaviour>().ToList())
                Engine.Call(mb, methodName, value);
        }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.localScale = transform.localScale;
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component c in components.Skip(1))
            {
                // MemberwiseClone is shallow, so a field that refers to a component or object
                // inside the copied hierarchy still points at the original, and lists or arrays
                // are shared. Unity's Instantiate gives the copy its own serialized data and
                // redirects such references to the copies.
                Component clone = c.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour mb) mb.awoken = mb.live = mb.started = false;
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.Copy(copy.transform);
            return copy;
        }
    }

    public class MissingReferenceException : System.Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
        internal Component Clone() => (Component)MemberwiseClone();
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set { if (isEnabled == value) return; isEnabled = value; Engine.Refresh(gameObject); }
        }
    }

    /// <summary>
    /// Awake, OnEnable, Start, Update, OnDisable and the physics messages are found by name.
    /// </summary>
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, live, started;

        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);

        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Engine.invokes.Add(new Engine.Invocation { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });

        public void CancelInvoke(string methodName) =>
            Engine.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal int wakeFrame;
        internal double wakeTime;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>World = the parent's world composed with the local rotation and translation.</summary>
    public class Transform : Component
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Vector3 position
        {
            // The parent's scale takes no part in this stub, while Unity scales localPosition by
            // the parent's scale before rotating it. World positions therefore differ under any
            // parent whose localScale is not one.
            get => parentTransform is null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition;
            set => localPosition = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
        }

        public Quaternion rotation
        {
            get => parentTransform is null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform is null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Transform parent { get => parentTransform; set => SetParent(value); }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 p = position;
            Quaternion r = rotation;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            // Only world position and rotation are kept here, while Unity's SetParent also adjusts
            // localScale to keep the world scale.
            if (worldPositionStays) { position = p; rotation = r; }
            Engine.Refresh(gameObject);
        }

        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 point)
        {
            if ((point - position).magnitude > 1e-5f) rotation = Quaternion.LookRotation(point - position);
        }

        public Vector3 TransformDirection(float x, float y, float z) => rotation * new Vector3(x, y, z);
    }
}

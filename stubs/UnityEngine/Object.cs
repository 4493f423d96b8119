// Stand-in for the game engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): a plain stand-in with no renderer. The life of objects (messages, activation,
// destruction, copies) is run by Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {
    public class Object {
        string m_name = "";
        internal bool isDestroyed;

        public virtual string name { get { return m_name; } set { m_name = value; } }

        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.isDestroyed; }

        public static bool operator ==(Object a, Object b) {
            bool an = IsNull(a), bn = IsNull(b);
            if (an || bn) return an && bn;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public static implicit operator bool(Object o) { return !IsNull(o); }

        public override bool Equals(object other) {
            if (ReferenceEquals(this, other)) return true;
            Object o = other as Object;
            if (o == null && other != null) return false;
            return this == o;
        }

        public override int GetHashCode() { return base.GetHashCode(); }

        public override string ToString() { return isDestroyed ? "null" : name + " (" + GetType().FullName + ")"; }

        internal Object ShallowCopy() { return (Object)MemberwiseClone(); }

        public static T Instantiate<T>(T original) where T : Object {
            return (T)Engine.Instantiate(original, null, null);
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            return (T)Engine.Instantiate(original, position, rotation);
        }

        public static void Destroy(Object obj) { Engine.Destroy(obj, 0f); }

        public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }

        public static void DestroyImmediate(Object obj) { Engine.DestroyNow(obj); }

        public static void DontDestroyOnLoad(Object target) {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            // Here the root of the object's hierarchy is marked to survive scene loads. Unity
            // instead keeps only root objects, or components on root objects, and only logs a
            // warning for a child object.
            if (go != null) go.transform.root.gameObject.persistent = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return Engine.FindObjectOfType<T>(); }
    }

    public sealed class GameObject : Object {
        internal readonly List<Component> components = new List<Component>();
        internal Transform m_transform;
        internal bool m_activeSelf = true;
        internal bool isPrefab;
        internal bool persistent;
        internal int order;
        string m_tag = "Untagged";

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components) : this(name, true) {
            bool rect = Array.IndexOf(components, typeof(RectTransform)) >= 0;
            Attach(rect ? new RectTransform() : new Transform());
            foreach (Type t in components) {
                if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
            }
        }

        internal GameObject(string name, bool register) {
            this.name = name;
            if (register) Engine.Register(this);
        }

        internal void Attach(Component c) {
            c.m_gameObject = this;
            if (c is Transform t) {
                m_transform = t;
                components.Insert(0, t);
            } else {
                components.Add(c);
            }
        }

        public Transform transform { get { return m_transform; } }

        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, whose setter throws for a
        /// tag that is not defined in the project.
        /// </summary>
        public string tag { get { return m_tag; } set { m_tag = value; } }

        public bool activeSelf { get { return m_activeSelf; } }

        public bool activeInHierarchy {
            get {
                if (isDestroyed || !m_activeSelf) return false;
                Transform p = m_transform.parent;
                return p == null || p.gameObject.activeInHierarchy;
            }
        }

        public void SetActive(bool value) { Engine.SetActive(this, value); }

        public T GetComponent<T>() {
            foreach (Component c in components) {
                if (c is T t && !c.isDestroyed) return t;
            }
            return default(T);
        }

        public Component GetComponent(Type type) {
            foreach (Component c in components) {
                if (type.IsInstanceOfType(c) && !c.isDestroyed) return c;
            }
            return null;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component AddComponent(Type type) {
            foreach (RequireComponent req in type.GetCustomAttributes<RequireComponent>(true)) {
                if (req.m_Type0 != null && GetComponent(req.m_Type0) == null) AddComponent(req.m_Type0);
            }
            if (type == typeof(RectTransform)) {
                if (m_transform is RectTransform rt) return rt;
                return SwapToRectTransform();
            }
            Component c = (Component)Activator.CreateInstance(type, true);
            Engine.InitSerializedFields(c);
            Attach(c);
            Engine.ComponentAdded(c);
            return c;
        }

        RectTransform SwapToRectTransform() {
            Transform old = m_transform;
            RectTransform rt = new RectTransform();
            rt.m_gameObject = this;
            rt.m_localPosition = old.m_localPosition;
            rt.m_localAngle = old.m_localAngle;
            rt.m_localScale = old.m_localScale;
            rt.m_parent = old.m_parent;
            rt.children.AddRange(old.children);
            foreach (Transform child in rt.children) child.m_parent = rt;
            if (old.m_parent != null) old.m_parent.children[old.m_parent.children.IndexOf(old)] = rt;
            components[0] = rt;
            m_transform = rt;
            old.isDestroyed = true;
            return rt;
        }

        public static GameObject FindWithTag(string tag) { return Engine.FindWithTag(tag); }
    }

    public class Component : Object {
        internal GameObject m_gameObject;

        public GameObject gameObject { get { return m_gameObject; } }

        public Transform transform { get { return m_gameObject.transform; } }

        public string tag { get { return m_gameObject.tag; } set { m_gameObject.tag = value; } }

        public override string name {
            get { return m_gameObject != null ? m_gameObject.name : base.name; }
            set { if (m_gameObject != null) m_gameObject.name = value; else base.name = value; }
        }

        public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
    }

    public class Behaviour : Component {
        internal bool m_enabled = true;

        public bool enabled {
            get { return m_enabled; }
            set {
                if (m_enabled == value) return;
                m_enabled = value;
                Engine.EnabledChanged(this);
            }
        }

        public bool isActiveAndEnabled { get { return m_enabled && m_gameObject != null && m_gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken;
        internal bool started;
        internal bool enabledSent;

        public void Invoke(string methodName, float time) { Engine.Schedule(this, methodName, time, -1f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Schedule(this, methodName, time, repeatRate); }

        public void CancelInvoke() { Engine.CancelInvoke(this, null); }

        public void CancelInvoke(string methodName) { Engine.CancelInvoke(this, methodName); }

        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }

        public Coroutine StartCoroutine(string methodName) {
            MethodInfo m = Engine.FindMethod(GetType(), methodName, 0);
            if (m == null) {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started: no such method");
                return null;
            }
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Transform : Component, IEnumerable {
        internal Transform m_parent;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 m_localPosition;
        /// <summary>
        /// Rotation is held as one angle about the z axis. Every rotation setter keeps only that
        /// angle, and every rotation getter rebuilds from it, so any x or y rotation is lost. Unity
        /// instead keeps a full 3D rotation for each transform.
        /// </summary>
        internal float m_localAngle;
        internal Vector3 m_localScale = Vector3.one;

        public Transform parent { get { return m_parent; } set { SetParent(value); } }

        public Transform root { get { return m_parent == null ? this : m_parent.root; } }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }

        public void SetParent(Transform p) { SetParent(p, true); }

        public void SetParent(Transform p, bool worldPositionStays) {
            Vector3 pos = position;
            float angle = WorldAngle();
            Vector3 scale = lossyScale;
            bool wasActive = gameObject.activeInHierarchy;
            if (m_parent != null) m_parent.children.Remove(this);
            m_parent = p;
            if (p != null) p.children.Add(this);
            if (worldPositionStays) {
                position = pos;
                m_localAngle = angle - (p == null ? 0f : p.WorldAngle());
                Vector3 ps = p == null ? Vector3.one : p.lossyScale;
                m_localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.Reparented(gameObject, wasActive);
        }

        static float Div(float a, float b) { return b == 0f ? a : a / b; }

        internal float WorldAngle() { return m_localAngle + (m_parent == null ? 0f : m_parent.WorldAngle()); }

        public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }

        public Vector3 position {
            get { return m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
            set { m_localPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
        }

        public Quaternion localRotation { get { return Quaternion.Euler(0f, 0f, m_localAngle); } set { m_localAngle = value.angle; } }

        public Quaternion rotation {
            get { return Quaternion.Euler(0f, 0f, WorldAngle()); }
            set { m_localAngle = value.angle - (m_parent == null ? 0f : m_parent.WorldAngle()); }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }

        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }

        public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

        public Vector3 lossyScale { get { return m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); } }

        public Vector3 TransformPoint(Vector3 point) {
            Vector3 v = Quaternion.Euler(0f, 0f, m_localAngle) * Vector3.Scale(point, m_localScale) + m_localPosition;
            return m_parent == null ? v : m_parent.TransformPoint(v);
        }

        public Vector3 InverseTransformPoint(Vector3 point) {
            Vector3 v = (m_parent == null ? point : m_parent.InverseTransformPoint(point)) - m_localPosition;
            v = Quaternion.Euler(0f, 0f, -m_localAngle) * v;
            return new Vector3(Div(v.x, m_localScale.x), Div(v.y, m_localScale.y), Div(v.z, m_localScale.z));
        }

        public void Translate(Vector3 translation) { position += rotation * translation; }

        public Transform Find(string path) {
            Transform current = this;
            foreach (string part in path.Split('/')) {
                Transform next = null;
                foreach (Transform child in current.children) {
                    if (child.name == part) { next = child; break; }
                }
                if (next == null) return null;
                current = next;
            }
            return current;
        }
    }

    public class RectTransform : Transform {
        public Vector2 anchorMin = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        public Vector2 anchoredPosition {
            get { return new Vector2(m_localPosition.x, m_localPosition.y); }
            set { m_localPosition = new Vector3(value.x, value.y, m_localPosition.z); }
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public sealed class RequireComponent : Attribute {
        public Type m_Type0;
        /// <summary>
        /// This stub has only the one-type constructor, so only m_Type0 is ever set and
        /// AddComponent checks nothing else. Unity's attribute also has constructors for two or
        /// three required types.
        /// </summary>
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
    public class HeaderAttribute : Attribute {
        public readonly string header;
        public HeaderAttribute(string header) { this.header = header; }
    }

    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
    public sealed class ContextMenu : Attribute {
        public readonly string menuItem;
        public ContextMenu(string itemName) { menuItem = itemName; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute {
        /// <summary>
        /// Both constructors ignore their arguments in this stub, unlike Unity, which stores the
        /// menu path and order and exposes them as componentMenu and componentOrder.
        /// </summary>
        public AddComponentMenu(string menuName) { }
        public AddComponentMenu(string menuName, int order) { }
    }
}

// Stand-in for the Unity engine (UnityEngine.Object, GameObject, Component, Behaviour, the component attributes):
// game objects hold components; destroyed objects compare equal to null; Instantiate clones serialized state.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    /// <summary>
    /// Object gives every instance an id and routes destruction through Scene, and its ==, != and
    /// bool conversion treat a destroyed object as null. GameObject keeps its components in attach
    /// order and registers MonoBehaviours with Scene. When the object is active, AddComponent also
    /// wakes them. The InChildren lookups walk the Transform children depth first, checking an
    /// object's own components before its children's.
    /// </summary>
    public class Object
    {
        private static int s_nextId;
        internal int m_id = Interlocked.Increment(ref s_nextId);
        private string m_name = string.Empty;
        internal bool m_destroyed;

        public string name
        {
            get => this is Component c && c.m_go != null ? c.m_go.name : m_name;
            set { if (this is Component c && c.m_go != null) c.m_go.name = value; else m_name = value; }
        }

        public override string ToString() => name + " (" + GetType().FullName + ")";
        public override int GetHashCode() => m_id;
        public override bool Equals(object zOther) => ReferenceEquals(this, zOther) || (zOther is Object o ? this == o : zOther == null && m_destroyed);

        internal static bool IsAlive(Object zObject) => (object)zObject != null && !zObject.m_destroyed;
        public static implicit operator bool(Object zObject) => IsAlive(zObject);
        public static bool operator ==(Object zA, Object zB)
        {
            bool a = IsAlive(zA), b = IsAlive(zB);
            return a && b ? ReferenceEquals(zA, zB) : a == b;
        }
        public static bool operator !=(Object zA, Object zB) => !(zA == zB);

        public static void Destroy(Object zObject) { if (IsAlive(zObject)) Scene.QueueDestroy(zObject); }
        public static void DestroyImmediate(Object zObject) { if (IsAlive(zObject)) Scene.DestroyNow(zObject); }

        public static void DontDestroyOnLoad(Object zObject)
        {
            GameObject go = zObject is Component c ? c.m_go : zObject as GameObject;
            if (go == null) return;
            while (go.transform.m_parent != null) go = go.transform.m_parent.m_go;
            go.m_keepOnLoad = true;
        }

        public static T Instantiate<T>(T zOriginal) where T : Object => (T)Instantiate((Object)zOriginal);

        public static Object Instantiate(Object zOriginal)
        {
            if (!IsAlive(zOriginal)) throw new ArgumentException("The Object you want to instantiate is null.");
            if (zOriginal is GameObject go) return Cloner.CloneTree(go);
            if (zOriginal is Component c)
            {
                GameObject clone = Cloner.CloneTree(c.m_go);
                return clone.m_components[c.m_go.m_components.IndexOf(c)];
            }
            Object copy = (Object)zOriginal.MemberwiseClone();
            copy.m_id = Interlocked.Increment(ref s_nextId);
            copy.m_name = zOriginal.m_name + "(Clone)";
            Cloner.CopyArrays(copy);
            return copy;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static Object FindObjectOfType(Type zType) { foreach (Object o in Scene.FindAll(zType)) return o; return null; }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> found = new List<T>();
            foreach (Object o in Scene.FindAll(typeof(T))) found.Add((T)o);
            return found.ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public class Component : Object
    {
        internal GameObject m_go;
        public GameObject gameObject => m_go;
        public Transform transform => m_go?.transform;

        public T GetComponent<T>() => m_go.GetComponent<T>();
        public T[] GetComponents<T>() => m_go.GetComponents<T>();
        public T GetComponentInChildren<T>(bool zIncludeInactive = false) => m_go.GetComponentInChildren<T>(zIncludeInactive);
        public T[] GetComponentsInChildren<T>(bool zIncludeInactive = false) => m_go.GetComponentsInChildren<T>(zIncludeInactive);
        public T GetComponentInParent<T>() => m_go.GetComponentInParent<T>();
        public void SendMessage(string zMethod) => m_go.SendMessage(zMethod, null, SendMessageOptions.RequireReceiver);
        public void BroadcastMessage(string zMethod, SendMessageOptions zOptions) => m_go.BroadcastMessage(zMethod, null, zOptions);
    }

    public class Behaviour : Component
    {
        internal bool m_enabled = true;
        public bool enabled
        {
            get => m_enabled;
            set { if (m_enabled == value) return; m_enabled = value; (this as MonoBehaviour)?.EnabledChanged(); }
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> m_components = new List<Component>();
        internal bool m_activeSelf = true, m_active, m_keepOnLoad;

        public Transform transform { get; }
        public GameObject gameObject => this;
        /// <summary>
        /// layer is stored unchecked; Unity rejects values outside 0 to 31 with an error.
        /// </summary>
        public int layer { get; set; }
        public bool activeSelf => m_activeSelf;
        public bool activeInHierarchy => m_active;

        public GameObject() : this("New Game Object") { }
        public GameObject(string zName) : this(zName, true) { }
        internal GameObject(string zName, bool zActive)
        {
            if (Scene.s_mainThread == 0) Scene.s_mainThread = Environment.CurrentManagedThreadId;
            name = zName;
            m_active = zActive;
            transform = new Transform();
            Attach(transform);
            Scene.s_objects.Add(this);
        }

        public void SetActive(bool zValue)
        {
            if (m_activeSelf == zValue || m_destroyed) return;
            m_activeSelf = zValue;
            Scene.RefreshActive(this);
        }

        internal void Attach(Component zComponent)
        {
            zComponent.m_go = this;
            m_components.Add(zComponent);
            if (zComponent is MonoBehaviour mb) Scene.s_behaviours.Add(mb);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type zType)
        {
            if (zType == null || zType.IsAbstract || !typeof(Component).IsAssignableFrom(zType) || zType == typeof(Transform))
            {
                Debug.LogError("AddComponent: can't add a component of type " + zType + " to " + name);
                return null;
            }
            foreach (RequireComponent r in zType.GetCustomAttributes(typeof(RequireComponent), true))
                if (r.m_Type0 != null && !r.m_Type0.IsAbstract && GetComponent(r.m_Type0) == null) AddComponent(r.m_Type0);
            Component c;
            try { c = (Component)Activator.CreateInstance(zType, true); }
            catch (TargetInvocationException e) { throw e.InnerException ?? e; }
            Attach(c);
            if (m_active && c is MonoBehaviour mb) mb.Activated();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in m_components) if (c is T t) return t;
            return default(T);
        }

        public Component GetComponent(Type zType)
        {
            foreach (Component c in m_components) if (zType.IsInstanceOfType(c)) return c;
            return null;
        }

        public T[] GetComponents<T>()
        {
            List<T> found = new List<T>();
            foreach (Component c in m_components) if (c is T t) found.Add(t);
            return found.ToArray();
        }

        public T[] GetComponentsInChildren<T>(bool zIncludeInactive = false)
        {
            List<T> found = new List<T>();
            if (zIncludeInactive || m_active) Collect(this, found, zIncludeInactive, false);
            return found.ToArray();
        }

        public T GetComponentInChildren<T>(bool zIncludeInactive = false)
        {
            List<T> found = new List<T>();
            if (zIncludeInactive || m_active) Collect(this, found, zIncludeInactive, true);
            return found.Count > 0 ? found[0] : default(T);
        }

        private static bool Collect<T>(GameObject zObject, List<T> zFound, bool zIncludeInactive, bool zFirstOnly)
        {
            foreach (Component c in zObject.m_components)
                if (c is T t) { zFound.Add(t); if (zFirstOnly) return true; }
            foreach (Transform child in zObject.transform.m_children)
                if ((zIncludeInactive || child.m_go.m_activeSelf) && Collect(child.m_go, zFound, zIncludeInactive, zFirstOnly)) return true;
            return false;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.m_parent)
            {
                if (!t.m_go.m_active) continue;
                T found = t.m_go.GetComponent<T>();
                if (found != null) return found;
            }
            return default(T);
        }

        public static GameObject Find(string zName)
        {
            foreach (GameObject go in Scene.s_objects) if (go.m_active && go.name == zName) return go;
            return null;
        }

        public void SendMessage(string zMethod, SendMessageOptions zOptions) => SendMessage(zMethod, null, zOptions);
        public void SendMessage(string zMethod, object zValue, SendMessageOptions zOptions)
        {
            if (!Scene.Send(this, zMethod, zValue) && zOptions == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + zMethod + " has no receiver!");
        }

        public void BroadcastMessage(string zMethod, object zValue, SendMessageOptions zOptions)
        {
            bool received = false;
            foreach (Transform t in transform.GetComponentsInChildren<Transform>()) received |= Scene.Send(t.m_go, zMethod, zValue);
            if (!received && zOptions == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + zMethod + " has no receiver!");
        }
    }

    public interface ISerializationCallbackReceiver
    {
        void OnBeforeSerialize();
        void OnAfterDeserialize();
    }

    public sealed class SerializeField : Attribute { }

    public sealed class HideInInspector : Attribute { }

    /// <summary>
    /// This takes one required type only, unlike Unity's RequireComponent, which also has
    /// constructors for two or three types; AddComponent here reads just this one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;
        public RequireComponent(Type zRequiredComponent) { m_Type0 = zRequiredComponent; }
    }
}

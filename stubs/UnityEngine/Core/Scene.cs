// Stand-in for the Unity engine (its scene bookkeeping): the live game objects and behaviours, activation changes,
// destruction, script messages found by name, and the cloning of serialized fields for Instantiate.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Scene
    {
        internal static int s_mainThread;
        internal static readonly List<GameObject> s_objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        private static readonly List<Object> s_pendingDestroy = new List<Object>();
        private static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();

        internal static IEnumerable<Object> FindAll(Type zType)
        {
            foreach (GameObject go in s_objects.ToArray())
            {
                if (!go.m_active) continue;
                if (zType.IsInstanceOfType(go)) yield return go;
                foreach (Component c in go.m_components.ToArray()) if (zType.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static void RefreshActive(GameObject zRoot, bool zChildrenFirst = false)
        {
            List<GameObject> changed = new List<GameObject>();
            CollectChanges(zRoot, changed);
            if (zChildrenFirst) changed.Reverse();
            foreach (GameObject go in changed)
                foreach (Component c in go.m_components.ToArray())
                    if (c is MonoBehaviour mb && !mb.m_destroyed && mb.m_go == go)
                    {
                        if (go.m_active) mb.Activated(); else mb.Deactivated();
                    }
        }

        private static void CollectChanges(GameObject zObject, List<GameObject> zChanged)
        {
            Transform parent = zObject.transform.m_parent;
            bool now = !zObject.m_destroyed && zObject.m_activeSelf && (parent == null || parent.m_go.m_active);
            if (now == zObject.m_active) return;
            zObject.m_active = now;
            zChanged.Add(zObject);
            foreach (Transform child in zObject.transform.m_children) CollectChanges(child.m_go, zChanged);
        }

        internal static MethodInfo FindMethod(Type zType, string zName)
        {
            if (s_methods.TryGetValue((zType, zName), out MethodInfo found)) return found;
            for (Type t = zType; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == zName && !m.IsGenericMethodDefinition && m.GetParameters().Length <= 1 && (found == null || m.GetParameters().Length == 0)) found = m;
            s_methods[(zType, zName)] = found;
            return found;
        }

        internal static object Call(Object zTarget, MethodInfo zMethod, object zArg)
        {
            ParameterInfo[] p = zMethod.GetParameters();
            if (p.Length == 1 && zArg == null && p[0].ParameterType.IsValueType) zArg = Activator.CreateInstance(p[0].ParameterType);
            try { return zMethod.Invoke(zTarget, p.Length == 0 ? null : new[] { zArg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        internal static bool Send(GameObject zObject, string zMethod, object zValue)
        {
            bool received = false;
            if (!zObject.m_active) return false;
            foreach (Component c in zObject.m_components.ToArray())
            {
                MethodInfo m = c is MonoBehaviour ? FindMethod(c.GetType(), zMethod) : null;
                if (m == null) continue;
                received = true;
                Call(c, m, zValue);
            }
            return received;
        }

        internal static void QueueDestroy(Object zObject)
        {
            if (!s_pendingDestroy.Contains(zObject)) s_pendingDestroy.Add(zObject);
        }

        internal static void FlushDestroys()
        {
            while (s_pendingDestroy.Count > 0)
            {
                Object o = s_pendingDestroy[0];
                s_pendingDestroy.RemoveAt(0);
                DestroyNow(o);
            }
        }

        internal static void DestroyNow(Object zObject)
        {
            if (zObject.m_destroyed) return;
            if (zObject is GameObject go)
            {
                foreach (Transform child in go.transform.m_children.ToArray()) DestroyNow(child.m_go);
                for (int i = go.m_components.Count - 1; i > 0; i--) DestroyComponent(go.m_components[i]);
                go.m_destroyed = true;
                go.m_active = false;
                go.transform.m_destroyed = true;
                go.transform.m_parent?.m_children.Remove(go.transform);
                s_objects.Remove(go);
            }
            else if (zObject is Transform)
            {
                Debug.LogError("Destroying the Transform component is not permitted; destroy the GameObject instead.");
            }
            else if (zObject is Component c)
            {
                DestroyComponent(c);
            }
            else zObject.m_destroyed = true;
        }

        private static void DestroyComponent(Component zComponent)
        {
            if (zComponent.m_destroyed) return;
            if (zComponent is MonoBehaviour mb)
            {
                mb.Deactivated();
                UnityHost.CancelInvokes(mb, null);
                if (mb.m_awoken) mb.Message("OnDestroy");
                s_behaviours.Remove(mb);
            }
            zComponent.m_destroyed = true;
            zComponent.m_go?.m_components.Remove(zComponent);
        }
    }

    internal static class Cloner
    {
        private static readonly object s_skip = new object();

        internal static GameObject CloneTree(GameObject zOriginal)
        {
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<Component> originals = new List<Component>();
            GameObject root = CopyObject(zOriginal, map, originals);
            root.name = zOriginal.name + "(Clone)";
            root.transform.m_localPosition = zOriginal.transform.position;
            root.transform.m_localRotation = zOriginal.transform.rotation;
            foreach (Component c in originals) CopyFields(c, (Component)map[c], map, 0, true);
            Scene.RefreshActive(root);
            return root;
        }

        private static GameObject CopyObject(GameObject zOriginal, Dictionary<object, object> zMap, List<Component> zOriginals)
        {
            GameObject go = new GameObject(zOriginal.name, false);
            go.layer = zOriginal.layer;
            go.m_activeSelf = zOriginal.m_activeSelf;
            zMap[zOriginal] = go;
            zMap[zOriginal.transform] = go.transform;
            go.transform.m_localPosition = zOriginal.transform.m_localPosition;
            go.transform.m_localRotation = zOriginal.transform.m_localRotation;
            go.transform.m_localScale = zOriginal.transform.m_localScale;
            foreach (Component c in zOriginal.m_components)
            {
                if (c is Transform) continue;
                Component copy = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)copy).m_enabled = b.m_enabled;
                go.Attach(copy);
                zMap[c] = copy;
                zOriginals.Add(c);
            }
            foreach (Transform child in zOriginal.transform.m_children)
            {
                GameObject childCopy = CopyObject(child.m_go, zMap, zOriginals);
                childCopy.transform.m_parent = go.transform;
                go.transform.m_children.Add(childCopy.transform);
            }
            return go;
        }

        private static bool IsEngineType(Type zType) =>
            zType == typeof(Object) || zType == typeof(Component) || zType == typeof(Behaviour) || zType == typeof(MonoBehaviour) || zType == typeof(Transform);

        private static bool IsSerialized(FieldInfo zField, bool zEngineDeclared) =>
            !zField.IsStatic && !zField.IsDefined(typeof(NonSerializedAttribute), false) && !typeof(Delegate).IsAssignableFrom(zField.FieldType) &&
            (zEngineDeclared || ((zField.IsPublic || zField.IsDefined(typeof(SerializeField), true)) && !zField.IsInitOnly));

        private static void CopyFields(object zFrom, object zTo, Dictionary<object, object> zMap, int zDepth, bool zComponent)
        {
            for (Type t = zFrom.GetType(); t != null && !IsEngineType(t) && t != typeof(object); t = t.BaseType)
            {
                bool engineDeclared = zComponent && t.Assembly == typeof(Object).Assembly;
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!IsSerialized(f, engineDeclared)) continue;
                    object value = CopyValue(f.GetValue(zFrom), zMap, zDepth, engineDeclared);
                    if (value != s_skip) f.SetValue(zTo, value);
                }
            }
        }

        private static object CopyValue(object zValue, Dictionary<object, object> zMap, int zDepth, bool zShareUnknown)
        {
            // A null field is left null in the clone. For a field whose type is a custom
            // [Serializable] class, Unity's serializer does not keep null and gives its clone a
            // fresh instance.
            if (zValue == null) return null;
            if (zValue is Object o) return zMap.TryGetValue(o, out object mapped) ? mapped : o;
            Type type = zValue.GetType();
            // Any struct value is carried over as it is here, whatever its attributes. Unity
            // copies a struct field only if the struct is one of its own types or is marked
            // [Serializable]; otherwise its clone keeps the value the field was initialised with.
            if (type.IsValueType || zValue is string) return zValue;
            if (zDepth > 7) return s_skip;
            // Nested containers, such as a jagged array or a list of lists, are copied element by
            // element here. Unity doesn't serialize nested containers, so in its clone such a
            // field keeps its initial value.
            if (zValue is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) { object v = CopyValue(array.GetValue(i), zMap, zDepth + 1, zShareUnknown); copy.SetValue(v == s_skip ? null : v, i); }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)zValue) { object v = CopyValue(item, zMap, zDepth + 1, zShareUnknown); copy.Add(v == s_skip ? null : v); }
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !(type.Namespace ?? string.Empty).StartsWith("System", StringComparison.Ordinal))
            {
                object copy = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                    ? Activator.CreateInstance(type, true) : RuntimeHelpers.GetUninitializedObject(type);
                CopyFields(zValue, copy, zMap, zDepth + 1, false);
                return copy;
            }
            return zShareUnknown ? zValue : s_skip;
        }

        internal static void CopyArrays(Object zCopy)
        {
            for (Type t = zCopy.GetType(); t != null && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(zCopy);
                    if (v is Array a) f.SetValue(zCopy, a.Clone());
                    else if (v is IList && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
                        f.SetValue(zCopy, Activator.CreateInstance(v.GetType(), v));
                }
        }
    }
}

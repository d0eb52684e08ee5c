/*
 * Extension methods for finding components around a GameObject: walking up through ancestors,
 * taking the first match among descendants, collecting from direct children only, and fetching
 * components by interface type. Interface lookups filter every component with OfType; a
 * non-interface type argument logs an error and returns null or an empty array. The Ensure methods
 * fill an unset reference from descendants, inactive ones included, and log a warning when the
 * single-reference search finds nothing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class GarvelinGetComponentExtensions
{
    public static T GetComponentOnParent<T>(this Component thisComponent, bool immediateParentOnly = false) where T : Component
    {
        // The loop moves to the parent before checking, so this component's own GameObject is
        // never searched. A root object returns null at once, and immediateParentOnly stops after
        // the first parent.
        Transform parent = thisComponent.transform;
        while (parent.parent != null)
        {
            parent = parent.parent;

            T component = parent.GetComponent<T>();
            if (component != null)
            {
                return component;
            }

            if (immediateParentOnly)
            {
                break;
            }
        }

        return null;
    }

    public static T GetComponentInChildren<T>(this Component thisComponent, bool includeInactive) where T : Component
    {
        // Unity's GetComponentsInChildren also searches this GameObject itself, so the match may
        // be on the caller's own object.
        T[] candidates = thisComponent.GetComponentsInChildren<T>(includeInactive);
        if (candidates != null && candidates.Length > 0)
        {
            return candidates[0];  // Not necessarily the nearest, though...
        }

        return null; // None found
    }

    public static T[] GetComponentsInImmediateChildren<T>(this Component thisComponent, bool includeInactive = false) where T : Component
    {
        return thisComponent.gameObject.GetComponentsInImmediateChildren<T>(includeInactive);
    }

    public static T[] GetComponentsInImmediateChildren<T>(this GameObject thisGameObject, bool includeInactive = false) where T : Component
    {
        Transform parent = thisGameObject.transform;

        List<T> ret = new List<T>();
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            // activeInHierarchy is false for every child when this object is inactive, so unless
            // includeInactive is set, nothing is returned in that case.
            if (!includeInactive && child.gameObject.activeInHierarchy == false)
            {
                continue;
            }

            // A child adds all of its matching components, so it can add several entries;
            // grandchildren are never searched.
            T[] components = child.GetComponents<T>();
            ret.AddRange(components);
        }

        return ret.ToArray();
    }

    public static T GetComponentInterface<T>(this Component thisComponent) where T : class
    {
        return thisComponent.gameObject.GetComponentInterface<T>();
    }

    public static T GetComponentInterface<T>(this GameObject thisGameObject) where T : class
    {
        if (typeof(T).IsInterface)
        {
            // FirstOrDefault yields null when no component implements T.
            return thisGameObject.GetComponents<Component>().OfType<T>().FirstOrDefault();
        }
        else
        {
            Debug.LogError("GetComponentInterface called with non-interface type " + typeof(T));
            return null;
        }
    }

    public static T[] GetComponentInterfaces<T>(this GameObject thisGameObject) where T : class
    {
        if (typeof(T).IsInterface)
        {
            return thisGameObject.GetComponents<Component>().OfType<T>().ToArray();
        }
        else
        {
            Debug.LogError("GetComponentInterfaces called with non-interface type " + typeof(T));
            return new T[0]; // Return empty array so we don't null reference subsequent loops
        }
    }

    public static T[] GetComponentInterfacesInImmediateChildren<T>(this Component thisComponent, bool includeInactive = false) where T : class
    {
        if (typeof(T).IsInterface)
        {
            return thisComponent.GetComponentsInImmediateChildren<Component>(includeInactive).OfType<T>().ToArray();
        }
        else
        {
            Debug.LogError("GetComponentInterfacesInImmediateChildren called with non-interface type " + typeof(T));
            return new T[0]; // Return empty array so we don't null reference subsequent loops
        }
    }

    public static void EnsureChildFound<T>(this Component thisComponent, ref T reference) where T : Component
    {
        // A search runs only when the reference is unset, so an assigned value is kept.
        if (reference == null)
        {
            reference = thisComponent.GetComponentInChildren<T>(true);

            if (reference == null)
            {
                Debug.LogWarning("EnsureChildFound failed to find a " + typeof(T) + " below " + thisComponent.gameObject.name);
            }
        }
    }

    public static void EnsureChildrenFound<T>(this Component thisComponent, ref T[] reference, int numToFind = -1) where T : Component
    {
        // With the default -1, a search runs only on null; otherwise a length mismatch also
        // triggers it, e.g. numToFind 3 with a two-element array. The new array replaces the old
        // one whatever its length.
        if (reference == null || (numToFind != -1 && reference.Length != numToFind))
        {
            reference = thisComponent.GetComponentsInChildren<T>(true);

            if (reference == null)
            {
                Debug.LogWarning("EnsureChildrenFound failed to find a " + typeof(T) + " below " + thisComponent.gameObject.name);
            }
        }
    }
}

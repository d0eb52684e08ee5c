/*
 * Lazily provides a single T. It uses an instance already in the scene or creates a new GameObject
 * for it. Duplicates destroy themselves in Awake, and creation stops once the application is
 * quitting.
 */
using System;
using UnityEngine;

public class SelfCreatingSingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour, IEarlyConstructor
{
    protected static T instance;
    protected static bool appRunning = true;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                Create();
            }
            return instance;
        }
    }

    private static void Create()
    {
        // An instance already in the scene is used before anything is created, and OnCreate is not
        // called for it.
        UnityEngine.Object existingInstance = FindObjectOfType<T>();
        if (existingInstance != null)
        {
            instance = (existingInstance as MonoBehaviour).gameObject.GetComponent<T>();
            return;
        }
        // During shutdown Instance returns null instead of creating a new object.
        if (!appRunning)
        {
            return;
        }
        GameObject gameObject = new GameObject();
        gameObject.transform.parent = null;
        gameObject.name = "SINGLETON_" + typeof(T);
        // AddComponent runs Awake at once, so for a created instance OnAwake runs before OnCreate.
        T component = gameObject.AddComponent<T>();
        instance = component;
        component.OnCreate();
    }

    private void Awake()
    {
        T[] foundInstances = FindObjectsOfType<T>();
        // With more than one instance found, the object that is waking destroys its own GameObject
        // and leaves the existing singleton in place.
        if (foundInstances.Length > 1)
        {
            foreach (T item in foundInstances)
            {
                if (item.gameObject == base.gameObject)
                {
                    Debug.LogError("Object destroyed on awake due to trying to replace singleton thing, consider removing from scene: " + item.gameObject.name);
                    GameObject.Destroy(item.gameObject);
                    break;
                }
            }
        }
        else
        {
            // The only instance found is this one, so it is stored and given OnAwake.
            instance = foundInstances[0];
            instance.OnAwake();
        }
    }

    private void OnApplicationQuit()
    {
        appRunning = false;
    }
}

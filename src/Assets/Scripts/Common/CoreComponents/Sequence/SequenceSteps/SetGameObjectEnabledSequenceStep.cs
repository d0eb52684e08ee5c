/*
 * Instant step that sets every listed GameObject active or inactive, using the value of
 * ObjectsEnabled when it fires.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetGameObjectEnabledSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    protected List<GameObject> gameObjects;

    [SerializeField]
    protected bool objectsEnabled;

    /// <summary>
    /// Virtual so subclasses can replace the serialized flag; both Trigger and the inspector text
    /// read this.
    /// </summary>
    protected virtual bool ObjectsEnabled
    {
        get
        {
            return objectsEnabled;
        }
    }

    protected override void Trigger()
    {
        foreach (GameObject gameObject in gameObjects)
        {
            gameObject.SetActive(ObjectsEnabled);
        }
    }

    public override string GenerateInspectorDisplayMessage()
    {
        string objectNamesInList = string.Empty;
        foreach (GameObject gameObject in gameObjects)
        {
            objectNamesInList += gameObject.name + ", ";
        }

        if (ObjectsEnabled)
            return "Enable " + objectNamesInList;
        else
            return "Disable " + objectNamesInList;
    }
}

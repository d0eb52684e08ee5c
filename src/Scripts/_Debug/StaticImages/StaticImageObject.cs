/*
 * Keeps one scene object that survives scene loads and holds a list of labelled image sources,
 * each a function that makes a Texture2D from a string. The object is created on first use by
 * Instance, RegisterImage or Images, and it also carries a StaticImageObjectView component. Labels
 * must be unique: registering a label twice logs an error and keeps the first entry.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

public class StaticImageObject : MonoBehaviour
{
    private static StaticImageObject instance;

    /// <summary>
    /// Images returns this list itself, so a caller's changes alter the registry.
    /// </summary>
    public List<ImageRegister> registeredImages = new List<ImageRegister>();

    public class ImageRegister
    {
        public string label;
        public Func<string, Texture2D> GetImageFunc;
    }

    public static StaticImageObject Instance
    {
        get
        {
            // Unity's null check is also true for a destroyed object, so a destroyed instance gets
            // replaced by a new one.
            if (instance == null)
            {
                instance = StaticImageObject.Create();
            }

            return instance;
        }
    }

    /// <summary>
    /// Does not store its result in instance; the static callers do that, so calling Create
    /// directly makes a second object that nothing tracks.
    /// </summary>
    public static StaticImageObject Create()
    {
        GameObject imageObject = new GameObject();
        imageObject.transform.parent = null;
        imageObject.name = "_TELDAREL_IMAGES_OBJECT_";

        StaticImageObject sio = imageObject.AddComponent<StaticImageObject>();
        DontDestroyOnLoad(imageObject);

        imageObject.AddComponent<StaticImageObjectView>();

        return sio;
    }
    public static void RegisterImage(string zlabel, Func<string,Texture2D> zFunc)
    {
        if (instance == null)
        {
            instance = StaticImageObject.Create();
        }

        //first see if the label already exists
        foreach (ImageRegister ir in instance.registeredImages)
        {
            if (ir.label == zlabel)
            {
                LogError("REGISTER - Same image label - not allowed: " + zlabel);
                return;
            }
        }

        ImageRegister newregister = new ImageRegister();
        newregister.label = zlabel;
        newregister.GetImageFunc = zFunc;

        instance.registeredImages.Add(newregister);
    }

    /// <summary>
    /// Expects the instance to exist already, because unlike the other entry points it does not
    /// create one. It removes the first match and returns at once, so the removal never disturbs
    /// the loop. An unknown label logs an error.
    /// </summary>
    public static void DeregisterImage(string zlabel)
    {
         for(int index=0;index< instance.registeredImages.Count; index++)
        {
            ImageRegister c = instance.registeredImages[index];
            if (c.label == zlabel)
            {
                instance.registeredImages.Remove(c);
                return;
            }

        }

        LogError("DEREGISTER - No image found for label: " + zlabel);
    }

    public static List<ImageRegister> Images()
    {
        if (instance == null)
        {
            instance = StaticImageObject.Create();
        }

        return (instance.registeredImages);
    }

    private static void LogError(System.Object output)
    {
        Debug.LogError("StaticImageObject Error: " + output);
    }

    /// <summary>
    /// The file name comes from the current tick count, so each call writes a new file under
    /// persistentDataPath/jpegsave. CreateDirectory does nothing when the folder already exists.
    /// </summary>
    public static void SaveJPGFile(byte[] zData, string zFileNamePlus = "")
    {
        string filename = System.DateTime.Now.Ticks.ToString();

        string filePath = Application.persistentDataPath + "/jpegsave/" + filename + ".jpg";

        Debug.Log("Create file: " + filePath + " -> " + zData.Length);

        Directory.CreateDirectory(Path.GetDirectoryName(filePath));

        File.WriteAllBytes(filePath, zData);
    }
}

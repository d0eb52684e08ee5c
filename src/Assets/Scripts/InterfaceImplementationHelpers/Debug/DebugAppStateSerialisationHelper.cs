/*
 * Reads and writes saveable state objects as JSON files, with .NET type names embedded so the
 * concrete classes come back on load. LoadState chains LoadStateDumpAsString, which gives null for
 * a missing file, into ReadStateClass, which gives null for empty text or a deserialisation
 * exception. SaveState serialises the object and hands the text to WriteState.
 */
using Newtonsoft.Json;
using System.IO;
using UnityEngine;

public static class DebugAppStateSerialisationHelper
{
    public static T LoadState<T>(string zPath) where T : SaveableState
    {
        string stateAsString = LoadStateDumpAsString(zPath);
        T val = ReadStateClass<T>(stateAsString);
        return val;
    }

    public static string LoadStateDumpAsString(string zPath)
    {
        string result = null;
        if (!File.Exists(zPath))
        {
            return null;
        }

        result = File.ReadAllText(zPath);
        return result;
    }

    private static T ReadStateClass<T>(string stateAsString, SaveableState oldState = null) where T : SaveableState
    {
        // Covers both a missing file (null text) and an empty one, before any parsing is tried.
        if (string.IsNullOrEmpty(stateAsString))
        {
            return null;
        }

        // Only deserialisation sits inside this try; exceptions from reading the file in
        // LoadStateDumpAsString go straight to the caller.
        try
        {
            // TypeNameHandling.All must match the setting in SaveState, because the $type entries
            // written there are what let a derived state class be rebuilt.
            JsonSerializerSettings settings = new JsonSerializerSettings
            {
                TypeNameHandling = TypeNameHandling.All
            };
            T result = JsonConvert.DeserializeObject<T>(stateAsString, settings);
            return result;
        }
        catch (System.Exception ex)
        {
            Debug.Log("Exception loading state: " + ex);
        }

        return null;
    }

    public static void SaveState(SaveableState oldState, string zPath)
    {
        JsonSerializerSettings settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.All
        };
        // Indented text, written over any existing file at zPath.
        string contentsOfFile = JsonConvert.SerializeObject(oldState, Formatting.Indented, settings);
        WriteState(contentsOfFile, zPath);
    }

    private static void WriteState(string contentsOfFile, string zPath)
    {
        File.WriteAllText(zPath, contentsOfFile);
    }
}

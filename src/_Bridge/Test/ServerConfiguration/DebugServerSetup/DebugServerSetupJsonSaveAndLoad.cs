/*
 * Saves and loads the debug server setup as JSON with Newtonsoft.Json, to a fixed file under the
 * app's persistent data folder or from a TextAsset. Each path wraps the view config in
 * DebugServerSetupJsonConfig and uses TypeNameHandling.Objects, so saved files carry type names
 * and the readers expect them.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public static class DebugServerSetupJsonSaveAndLoad
{
    private const string SETUP_FILE_NAME = "debugServerSetup.json";
    private static string StorageFolderPath
    {
        get { return Application.persistentDataPath + "/DebugServerSetup"; }
    }

    private static string SetupFilePath
    {
        get { return StorageFolderPath + "/" + SETUP_FILE_NAME; }
    }

    public static void SaveSetup(DebugConsoleConnectivitySetupViewConfig zViewConfig)
    {
        EnsureDirectoryExists();
        DebugServerSetupJsonConfig full = new DebugServerSetupJsonConfig(DateTime.Now, zViewConfig);

        JsonSerializerSettings settings = new JsonSerializerSettings();
        // Writes a $type entry for each object; the readers below use the same setting to match.
        settings.TypeNameHandling = TypeNameHandling.Objects;

        string json = JsonConvert.SerializeObject(full, Formatting.Indented, settings);
        string path = SetupFilePath;

        // FileMode.Create replaces any earlier save.
        using (FileStream stream = new FileStream(path, FileMode.Create))
        using (StreamWriter writer = new StreamWriter(stream))
        {
            writer.Write(json);
        }
    }

    public static DebugConsoleConnectivitySetupViewConfig LoadSetup()
    {
        string path = SetupFilePath;

        // A missing file returns null instead of throwing.
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);
            JsonSerializerSettings settings = new JsonSerializerSettings();
            settings.TypeNameHandling = TypeNameHandling.Objects;

            DebugServerSetupJsonConfig full = JsonConvert.DeserializeObject<DebugServerSetupJsonConfig>(json, settings);
            // Null when the JSON holds no object; otherwise the wrapped view config is returned.
            if (full != null)
            {
                return full.viewConfig;
            }
        }

        return null;
    }

    public static DebugConsoleConnectivitySetupViewConfig LoadSetupFile(TextAsset zFile)
    {
        // Same format SaveSetup writes, but read from an asset, so it does not depend on a saved
        // file on the device.
        string json = zFile.text;
        JsonSerializerSettings settings = new JsonSerializerSettings();
        settings.TypeNameHandling = TypeNameHandling.Objects;

        DebugServerSetupJsonConfig full = JsonConvert.DeserializeObject<DebugServerSetupJsonConfig>(json, settings);
        if (full != null)
        {
            return full.viewConfig;
        }
        return null;
    }

    private static void EnsureDirectoryExists()
    {
        string path = StorageFolderPath;
        if (!Directory.Exists(path))
        {
            Directory.CreateDirectory(path);
        }
    }
}

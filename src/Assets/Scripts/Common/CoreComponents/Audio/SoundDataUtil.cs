using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.IO;
using UnityEngine;

/// <summary>
/// Singleton utility class for loading/saving the sound json data to sound container
/// </summary>
public class SoundDataUtil : SingletonMonoBehaviour<SoundDataUtil>
{
    [SerializeField]
    private SoundDataContainer container;

    [SerializeField]
    private TextAsset audioFile;

    /// <summary>
    /// Save the data in the sound container in human-readable form to the json file
    /// </summary>
	public void SaveToJson()
    {
        JsonSerializerSettings serializerSettings = new JsonSerializerSettings();
        // Type names are written for each object, so loading with the same setting rebuilds
        // derived types in the container.
        serializerSettings.TypeNameHandling = TypeNameHandling.Objects;
        // Enums are stored as their names, which keeps the file readable.
        serializerSettings.Converters.Add(new StringEnumConverter());
        string newJson = JsonConvert.SerializeObject(container, Formatting.Indented, serializerSettings);
        // The relative path resolves against the process working directory.
        File.WriteAllText("Assets/Resources/Audio/SoundData.txt", newJson);
    }

    /// <summary>
    /// Load the sound data from the json file into the sound container
    /// </summary>
    public void LoadFromJson()
    {
        JsonSerializerSettings serializerSettings = new JsonSerializerSettings();
        serializerSettings.TypeNameHandling = TypeNameHandling.Objects;
        serializerSettings.Converters.Add(new StringEnumConverter());
        // This replaces the container outright. The settings must mirror SaveToJson, or type names
        // and enum strings will not round-trip.
        container = JsonConvert.DeserializeObject<SoundDataContainer>(audioFile.text, serializerSettings);
    }

}

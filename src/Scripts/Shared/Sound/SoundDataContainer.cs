/*
 * Root object of the sound JSON, which keeps plain entries and pitched entries in separate lists.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class SoundDataContainer
{
    [JsonProperty]
    [SerializeField]
    private List<SoundData> sounds = new List<SoundData>();

    [JsonProperty]
    [SerializeField]
    private List<PitchSoundData> pitchSounds = new List<PitchSoundData>();

    /// <summary>
    /// Builds a new list with the plain entries first and the pitched ones after them. A search by
    /// event therefore finds a plain entry before a pitched entry with the same event.
    /// </summary>
    public List<SoundData> GetAllSounds()
    {
        List<SoundData> allSounds = new List<SoundData>(sounds);

        foreach (PitchSoundData pitchSound in pitchSounds)
        {
            allSounds.Add(pitchSound);
        }

        return allSounds;
    }

    /// <summary>
    /// Returns the stored list itself, so changes made by the caller change the container.
    /// </summary>
    public List<PitchSoundData> GetPitchSounds()
    {
        return pitchSounds;
    }
}

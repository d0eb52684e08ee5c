/*
 * One configured sound: its event, its type, its loop time in milliseconds and a path under the
 * sound folders. The fields are private and read-only through properties. Both JSON opt-in
 * serialization and Unity's SerializeField fill them.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class SoundData
{
    [JsonProperty]
    [SerializeField]
    private SoundEvent.eSoundEvent soundEvent;

    [JsonProperty]
    [SerializeField]
    private eSoundType type;

    [JsonProperty]
    [SerializeField]
    private int loopTimeInMs;

    [SerializeField]
    [JsonProperty]
    private string soundPath;

    public SoundEvent.eSoundEvent SoundEvent { get { return soundEvent; } }
    public eSoundType Type { get { return type; } }
    public int LoopTimeInMs { get { return loopTimeInMs; } }
    public string SoundPath { get { return soundPath; } }
}

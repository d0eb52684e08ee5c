/*
 * Sound data entry that adds a pitch range. Both fields are filled by JSON opt-in serialization
 * and by Unity serialization.
 */
using System;
using Newtonsoft.Json;
using UnityEngine;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class PitchSoundData : SoundData
{
    [JsonProperty]
    [SerializeField]
    private float minPitch;

    [SerializeField]
    [JsonProperty]
    private float maxPitch;

    public float MinPitch { get { return minPitch; } }
    public float MaxPitch { get { return maxPitch; } }
}

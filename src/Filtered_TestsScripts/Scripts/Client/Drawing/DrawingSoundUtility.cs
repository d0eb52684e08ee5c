/*
 * Holds per-tool drawing sound settings in a mobile list and a tablet list and answers lookups
 * against them. It can give the sound event a tool plays, the stroke speed as a 0..1 share of the
 * tool's speed range, or a curve value for a pitch share. Device types other than tablet use the
 * mobile list, and a tool with no entry yields NONE or 0.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class DrawingSpeedUtil : SingletonMonoBehaviour<DrawingSpeedUtil>
{
    [Serializable]
    public class DrawingToolSpeedConfig
    {
        [SerializeField]
        public eDrawingToolType type;

        [SerializeField]
        public SoundEvent.eSoundEvent sound;

        [SerializeField]
        public float minSpeed;

        [SerializeField]
        public float maxSpeed;

        [SerializeField]
        public AnimationCurve volumePitchCurve;
    }

    [SerializeField]
    private List<DrawingToolSpeedConfig> mobileConfigs;

    [SerializeField]
    private List<DrawingToolSpeedConfig> tabletConfigs;

    public SoundEvent.eSoundEvent GetSoundEventForToolType(eDrawingToolType zToolType)
    {
        switch(DeviceInformation.DeviceType)
        {
            case eDeviceType.MOBILE:
            default:
            return GetSoundEventMobile(zToolType);
            case eDeviceType.TABLET:
            return GetSoundEventTablet(zToolType);
        }
    }

    public float GetSpeedAsProportionForToolType(eDrawingToolType zToolType, float zSpeed)
    {
        switch(DeviceInformation.DeviceType)
        {
            case eDeviceType.MOBILE:
            default:
            return GetSpeedMobile(zToolType, zSpeed);
            case eDeviceType.TABLET:
            return GetSpeedTablet(zToolType, zSpeed);
        }
    }

    /// <summary>
    /// Reads the mobile list on every device type and returns 0 when the tool has no entry.
    /// </summary>
    public float EvaluateVolumeBasedOnPitchProportion(eDrawingToolType zToolType, float zPitch)
    {
        var pair = mobileConfigs.Find(p => p.type == zToolType);

        if (pair == null)
        {
            return 0;
        }

        return pair.volumePitchCurve.Evaluate(zPitch);
    }

    protected SoundEvent.eSoundEvent GetSoundEventMobile(eDrawingToolType zToolType)
    {
        // Find returns the first config for the type, so later duplicates are ignored.
        var pair = mobileConfigs.Find(p => p.type == zToolType);

        if (pair == null)
        {
            return SoundEvent.eSoundEvent.NONE;
        }

        return pair.sound;
    }

    protected SoundEvent.eSoundEvent GetSoundEventTablet(eDrawingToolType zToolType)
    {
        var pair = tabletConfigs.Find(p => p.type == zToolType);

        if (pair == null)
        {
            return SoundEvent.eSoundEvent.NONE;
        }

        return pair.sound;
    }

    protected float GetSpeedMobile(eDrawingToolType zToolType, float zSpeed)
    {
        var pair = mobileConfigs.Find(p => p.type == zToolType);

        if (pair == null)
        {
            return 0f;
        }

        // InverseLerp clamps to 0..1: with minSpeed 0.5 and maxSpeed 2.5, a speed of 1.5 gives
        // 0.5, a speed at or below 0.5 gives 0, and equal bounds give 0.
        return Mathf.InverseLerp(pair.minSpeed, pair.maxSpeed, zSpeed);
    }

    protected float GetSpeedTablet(eDrawingToolType zToolType, float zSpeed)
    {
        var pair = tabletConfigs.Find(p => p.type == zToolType);

        if (pair == null)
        {
            return 0f;
        }

        return Mathf.InverseLerp(pair.minSpeed, pair.maxSpeed, zSpeed);
    }
}

using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class ProfileInfo
{
    [SerializeField]
    public string name;


    public ProfileInfo(string zName)
    {
        name = zName;
    }
}

/// <summary>
/// Information about a single transition and the targets it affects
/// </summary>
[Serializable]
public class TransitionData
{
    /// <summary>
    /// The type of transition this is, either pressed or toggle
    /// </summary>
    [SerializeField]
    public eTransitionType type;

    [SerializeField]
    public float transitionDuration;

    [SerializeField]
    public float uniqueOutTransitionDuration;
    [SerializeField]
    public bool isOutDurationSameAsIn = true;

    [SerializeField]
    public List<ButtonInteractionProfileTargetData> targetList = new List<ButtonInteractionProfileTargetData>();

    public TransitionData(eTransitionType zType)
    {
        type = zType;
    }

    public enum eTransitionType
    {
        PRESSED, TOGGLE
    }
}

[Serializable]
public class ButtonInteractionProfileData
{
    [SerializeField]
    public string name;

    [SerializeField]
    public bool usingToggle = false;

    /// <summary>
    /// Information about each transition
    /// </summary>
    [SerializeField]
    public List<TransitionData> transitionList = new List<TransitionData>();
}

/// <summary>
/// Data for a target within a transition
/// </summary>
[Serializable]
public class ButtonInteractionProfileTargetData
{
    [SerializeField]
    public int id;

    [SerializeField]
    public string name = string.Empty;

    /// <summary>
    /// CacheValues assigns this same instance to the target object, so later edits here are seen
    /// there.
    /// </summary>
    [SerializeField]
    public ButtonInteractionTargetObjectData data = new ButtonInteractionTargetObjectData();

    public ButtonInteractionProfileTargetData(int zId)
    {
        id = zId;
    }
}

/// <summary>
/// Base for one animated property. UpdateLerps applies a field only when usingField is true, and it
/// feeds the field's curve output into a lerp from the cached normal value.
/// </summary>
[Serializable]
public class ButtonInteractionProfileTargetField
{
    [SerializeField]
    public bool usingField = false;

    /// <summary>
    /// Maps the transition timer (0 to 1) to a lerp factor. It is used for both directions unless
    /// isOutCurveSameAsIn is false.
    /// </summary>
    [SerializeField]
    public AnimationCurve fieldCurve = AnimationCurve.Linear(0, 0, 1, 1);

    [SerializeField]
    public bool isOutCurveSameAsIn = true;

    /// <summary>
    /// On outward transitions this curve is evaluated at 1 minus the timer. With this default, a
    /// timer of 0.25 reads the curve at 0.75 and gives a factor of 0.25.
    /// </summary>
    [SerializeField]
    public AnimationCurve uniqueOutFieldCurve = AnimationCurve.Linear(0, 1, 1, 0);
}

[Serializable]
public class ButtonInteractionProfileTargetColourField : ButtonInteractionProfileTargetField
{
    [SerializeField]
    public Color colour = new Color();
}

[Serializable]
public class ButtonInteractionProfileTargetScaleField : ButtonInteractionProfileTargetField
{
    /// <summary>
    /// Pixel inset per side, not a multiplier. GetScale computes (width - 2*scale)/width, so width
    /// 100 and scale 10 give 0.8.
    /// </summary>
    [SerializeField]
    public int scale;
}

[Serializable]
public class ButtonInteractionProfileTargetPositionField : ButtonInteractionProfileTargetField
{
    /// <summary>
    /// Local position reached at factor 1, lerped from the position captured when values were
    /// cached.
    /// </summary>
    [SerializeField]
    public Vector3 position = Vector3.zero;
}

/*
 * Animated overlay state for the object popup. It copies the challenge id and type from its setup
 * configuration at construction, and both are serialized.
 */
using Newtonsoft.Json;
using UnityEngine;
using System;

[JsonObject(MemberSerialization.OptIn)]
public class BinaryObjectPopupOverlayState : TransitioningGuiOverlayState
{
    [JsonProperty]
    private string challengeId;
    [JsonProperty]
    private eUgcChallengeType type;

    /// <summary>
    /// zConfig must be non-null. Its values are copied once, so the state does not keep the config.
    /// </summary>
    public BinaryObjectPopupOverlayState(BinaryObjectPopupOverlayInitialConfiguration zConfig)
        : base(eGuiOverlayType.BINARY_OBJECT_POPUP)
    {
        challengeId = zConfig.ChallengeId;
        type = zConfig.Type;
    }

    /// <summary>
    /// Used by the serializer. The id and type hold null and the enum default until JSON fills
    /// them.
    /// </summary>
    [System.Obsolete("For serlialization only")]
    public BinaryObjectPopupOverlayState()
        : base(eGuiOverlayType.BINARY_OBJECT_POPUP)
    { }


    public string ChallengeId
    {
        get
        {
            return challengeId;
        }
        private set
        {
            challengeId = value;
        }
    }

    public eUgcChallengeType Type
    {
        get
        {
            return type;
        }
        private set
        {
            type = value;
        }
    }
}

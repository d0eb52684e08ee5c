/*
 * Animated two-choice popup state. It copies the intent from its configuration and, for UGC
 * natures, also copies the UGC id. Attach-suggestion intents switch the intro to a delayed
 * transition.
 */
using Newtonsoft.Json;
using UnityEngine;
using System;

[JsonObject(MemberSerialization.OptIn)]
public class BinaryPopupOverlayState : TransitioningGuiOverlayState
{
    [JsonProperty]
    private string ugcId;
    [JsonProperty]
    private eBinaryPopupIntent intent;
    
    public BinaryPopupOverlayState(BinaryPopupOverlayInitialConfiguration zConfig) : base (eGuiOverlayType.BINARY_POPUP) 
    {
        // For a UGC tag the nature is cast to the subclass and its id copied, and for NONE the id
        // becomes an empty string. Any other tag leaves ugcId null. A UGC tag must come with a
        // BinaryUgcPopupOverlayNature, otherwise the as-cast yields null and reading UgcId throws.
        switch (zConfig.Nature.Type)
        {
            case eBinaryPopupOverlayType.UGC:
                BinaryUgcPopupOverlayNature ugcNature = zConfig.Nature as BinaryUgcPopupOverlayNature;                
                ugcId = ugcNature.UgcId;
                break;
            case eBinaryPopupOverlayType.NONE:
                ugcId = string.Empty;
                break;
        }

        intent = zConfig.Intent;

        // For example, ATTACH_DRAWING_UGC_SUGGESTION sets the inherited intro transition to the
        // delayed variant. Other intents keep the base class's value.
        if (IsAttachIntent(intent))
        {
            inOverlayTransitionType = eGuiOverlayTransitionType.BINARY_POPUP_CONFIRM_PROFILE_DELAY_INTRO;
        }
    }

    /// <summary>
    /// Used by the serializer. intent and ugcId come only from JSON.
    /// </summary>
    [System.Obsolete("For serlialization only")]
    public BinaryPopupOverlayState()
        : base (eGuiOverlayType.BINARY_POPUP)
    { }

    public string UgcId
    {
        get
        {
            return ugcId;
        }
    }

    public eBinaryPopupIntent Intent
    {
        get
        {
            return intent;
        }
    }

    private bool IsAttachIntent(eBinaryPopupIntent zIntent)
    {
        switch(zIntent)
        {
            case eBinaryPopupIntent.ATTACH_EITHER_UGC_SUGGESTION:
            case eBinaryPopupIntent.ATTACH_DRAWING_UGC_SUGGESTION:
            case eBinaryPopupIntent.ATTACH_WRITING_UGC_SUGGESTION:
                return true;
            default:
                return false;
        }
    }
}

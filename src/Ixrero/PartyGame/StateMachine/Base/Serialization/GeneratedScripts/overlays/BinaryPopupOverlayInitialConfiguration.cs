/*
 * Setup data for a two-choice popup. The intent says what the popup asks, and the nature carries
 * any extra data. The static builders give one fresh configuration per intent. Most builders use
 * the default nature, whose type is NONE. The delete and save builders attach a
 * BinaryUgcPopupOverlayNature carrying an id. BinaryPopupOverlayState later reads Nature.Type to
 * decide whether to copy that id.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class BinaryPopupOverlayInitialConfiguration : GuiOverlayInitialConfiguration
{
    [JsonProperty]
    private eBinaryPopupIntent intent;
    [JsonProperty]
    private BinaryPopupOverlayNature nature;

    /// <summary>
    /// Gives a default nature with type NONE, so the resulting popup state gets an empty ugcId.
    /// </summary>
    public BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent zIntent)
    {
        this.intent = zIntent;
        this.nature = new BinaryPopupOverlayNature();
    }

    /// <summary>
    /// zNature must not be null, because BinaryPopupOverlayState reads Nature.Type straight away.
    /// </summary>
    public BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent zIntent, BinaryPopupOverlayNature zNature)
    {
        this.intent = zIntent;
        this.nature = zNature;
    }

    /// <summary>
    /// Every builder returns a new instance, so two popups never share a configuration object.
    /// </summary>
    public static BinaryPopupOverlayInitialConfiguration BuildDisconnectPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.DISCONNECT);
    }

    public static BinaryPopupOverlayInitialConfiguration BuildQuitPassPlayPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.QUIT_PASS_PLAY);
    }

    public static BinaryPopupOverlayInitialConfiguration BuildJoinLeaveOnlineServerPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.JOIN_LEAVE_ONLINE_SERVER);
    }

    public static BinaryPopupOverlayInitialConfiguration BuildSuggestAttachDrawingUgcPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.ATTACH_DRAWING_UGC_SUGGESTION);
    }
    public static BinaryPopupOverlayInitialConfiguration BuildSuggestAttachWritingUgcPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.ATTACH_WRITING_UGC_SUGGESTION);
    }
    public static BinaryPopupOverlayInitialConfiguration BuildSuggestAttachEitherUgcPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.ATTACH_EITHER_UGC_SUGGESTION);
    }

    public static BinaryPopupOverlayInitialConfiguration BuildStopUgcActivityPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.STOP_UGC_ACTIVITY);
    }

    public static BinaryPopupOverlayInitialConfiguration BuildMicPermissionPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.MIC_PERMISSION);
    }

    public static BinaryPopupOverlayInitialConfiguration BuildPhotosPermissionPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.PHOTO_PERMISSION);
    }

    public static BinaryPopupOverlayInitialConfiguration BuildQuitAppPopupConfig()
    {
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.QUIT_APP);
    }

    /// <summary>
    /// Looks up the complete creation through the StateManager singleton's UGC state and picks the
    /// intent from its challenge type: DRAWING gives DELETE_UGC_DRAWING and WRITING gives
    /// DELETE_UGC_WRITING. The id must name a complete creation, because the lookup result is used
    /// directly.
    /// </summary>
    public static BinaryPopupOverlayInitialConfiguration BuildDeleteUgcPopupConfig(string zUgcId)
    {
        BinaryUgcPopupOverlayNature nature = new BinaryUgcPopupOverlayNature(zUgcId);
        eUgcChallengeType type = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreation(zUgcId).ChallengeType;
        switch(type)
        {
            case eUgcChallengeType.DRAWING:
                return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.DELETE_UGC_DRAWING, nature);
            case eUgcChallengeType.WRITING:
                return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.DELETE_UGC_WRITING, nature);
        }

        // Any other challenge type is logged and falls back to the writing-delete intent, so a
        // configuration is still returned.
        type.LogUnhandledError();
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.DELETE_UGC_WRITING, nature);
    }

    public static BinaryPopupOverlayInitialConfiguration BuildSaveDrawingUgcPopupConfig(string zDrawingTextreId)
    {
        // The texture id goes in a UGC nature so that the popup state copies it into UgcId.
        BinaryUgcPopupOverlayNature nature = new BinaryUgcPopupOverlayNature(zDrawingTextreId);
        return new BinaryPopupOverlayInitialConfiguration(eBinaryPopupIntent.SAVE_DRAWING_UGC, nature);
    }

    public eBinaryPopupIntent Intent
    {
        get
        {
            return intent;
        }
    }

    public BinaryPopupOverlayNature Nature
    {
        get
        {
            return nature;
        }
    }

}

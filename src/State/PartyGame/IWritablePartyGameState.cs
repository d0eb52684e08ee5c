/// <summary>
/// A writable view of the party game session. It holds the current scenario, round, question and
/// chosen answer, the local player's identity and profile settings, joker and sent flags, pause and
/// online status, and UGC choices. Apart from Reset and NextSession every member is a property, and
/// three of those are get-only sub-states.
/// </summary>
public interface IWritablePartyGameState
{
    Scenario.eScenarioType CurrentScenario
    {
        get;
        set;
    }

    RoundTypeEnumUtil.eRoundType CurrentRoundType
    {
        get;
        set;
    }

    int CurrentQuestionId
    {
        get;
        set;
    }

    PlayerDetailsState CurrentPlayerDetailsState
    {
        get;
        set;
    }

    /// <summary>
    /// Has the same type as CurrentPlayerDetailsState, so a previous set of player details can be
    /// held beside the current one.
    /// </summary>
    PlayerDetailsState OldPlayerDetailsState
    {
        get;
        set;
    }

    string LocalPlayerName
    {
        get;
        set;
    }

    int LocalPlayerId
    {
        get;
        set;
    }

    string SessionId
    {
        get;
        set;
    }

    string GameId
    {
        get;
        set;
    }

    PartyGameState.ePartyGameState GameState
    {
        get;
        set;
    }

    PartyGameState.ePartyGameProfileCreationState ProfileCreationState
    {
        get;
        set;
    }

    int ChosenAnswerId
    {
        get;
        set;
    }

    string TextEntryAnswer
    {
        get;
        set;
    }
    
    bool JokersEnabled
    {
        get;
        set;
    }
    
    bool JokerUsed
    {
        get;
        set;
    }
    
    bool JokerSent
    {
        get;
        set;
    }
    
    bool AnswerSent
    {
        get;
        set;
    }
    
    bool ActivitySent
    {
        get;
        set;
    }
    
    string SelectedUGCId
    {
        get;
        set;
    }

    bool SkipProfileInput
    {
        get;
        set;
    }

    string MimicTargetImageGuid { get; set; }
    int NumJokerUsedInPartyGame { get; set; }
    /// <summary>
    /// Get-only: callers change the session statistics through the object returned here rather than
    /// by replacing it.
    /// </summary>
    IWritablePartyGameSessionStats SessionStats { get; }
    PlayerDetailState.eProfileType LocalPlayerProfileType { get; set;}

    void Reset();
    void NextSession();
    string CurrentInfoPanelExtraText { get; set; }
    string TopDrawerPhotoInfoPanelExtraText { get; set; }
    bool Paused { get; set; }

    bool Online { get; set; }

    /// <summary>
    /// These three skip-profile values sit beside the SkipProfileInput flag and hold a selfie
    /// index, a UGC type and a scenario.
    /// </summary>
    int SkipProfileSelfieIndex { get; set; }
    eUgcChallengeType SkipProfileUgcType { get; set; }
    Scenario.eScenarioType SkipProfileUgcScenario { get; set; }

    /// <summary>
    /// Like SessionStats, the quick draw and connection sub-states are get-only and are changed
    /// through the objects returned.
    /// </summary>
    IWritablePartyGameQuickDrawState QuickDrawState { get; }
    float LocalPortraitDownloadedTime { get; set; }
    IWritablePartyGameConnectionState ConnectionState { get; }
    eUgcEnabledState UgcEnabled { get; set; }
}

/// <summary>
/// A writable telemetry record. Stats objects are added for each feature, and drawing, undo and
/// failed events are reported by calls. Flags and values cover the intro, mute, battery level and
/// the timing of a game rejoin.
/// </summary>
public interface IWritableAppTelemetryState
{
    void AddTutorialStats(AppTelemetryTutorialStats zTutorialStats);
    void AddPassPlayStats(AppTelemetryPassAndPlayStats zPassPlayStats);
    void AddPhotoStats(AppTelemetryPhotoTakenStats zPhotoStats);
    void AddChatStats(AppTelemetryChatMessageStats zChatStats);
    void AddUgcStats(AppTelemetryUgcUsedStats zUgcStats);

    bool HaveSeenIntro
    {
        get;
        set;
    }

    bool IsAudioMuted
    {
        get;
        set;
    }

    void DrawingToolUsed(eDrawingToolType zType, eDrawingToolSize zSize);
    /// <summary>
    /// Start and end are reported by separate calls, so a caller has to send both ends of each
    /// drawing session.
    /// </summary>
    void DrawingStarted();
    void DrawingEnded();

    void UndoUsed();
    /// <summary>
    /// Kept apart from UndoUsed, so an undo refused because of the limit is reported on its own.
    /// </summary>
    void UndoFailedDueToLimit();

    void StoreFailedEvent();

    void ClearFailedEvents();

    float GameStartBatteryLevel
    {
        get;
        set;
    }


    float GameRejoinedTime
    {
        get;
        set;
    }

    bool TimingGameRejoin
    {
        get;
        set;
    }

    void SetForceShowAllTutorialStats(bool zForceShow);

    void TutorialActivated(eTutorialType zTutorialType);
    void ClearTutorialStats();
}

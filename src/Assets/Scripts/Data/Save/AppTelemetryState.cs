/*
 * Saved telemetry state serialized by Newtonsoft with opt-in members. Only the [JsonProperty]
 * fields persist: intro and mute flags, the stats lists and the failed-event count. Drawing stats,
 * battery level and rejoin timing are runtime-only. Public properties are read-only. Changes go
 * through the explicit IWritableAppTelemetryState members, so a caller needs the interface to
 * change anything.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class AppTelemetryState : SaveableState, IWritableAppTelemetryState
{
    /// <summary>
    /// Opt-in serialization means private fields are written only because of this attribute.
    /// </summary>
    [JsonProperty]
    private bool haveSeenIntro = false;
    [JsonProperty]
    private bool isAudioMuted = false;

    [JsonProperty]
    private List<AppTelemetryTutorialStats> tutorialStats = new List<AppTelemetryTutorialStats>();
    [JsonProperty]
    private List<AppTelemetryPassAndPlayStats> passplayStats = new List<AppTelemetryPassAndPlayStats>();
    [JsonProperty]
    private List<AppTelemetryPhotoTakenStats> photoStats = new List<AppTelemetryPhotoTakenStats>();
    [JsonProperty]
    private List<AppTelemetryChatMessageStats> chatStats = new List<AppTelemetryChatMessageStats>();
    [JsonProperty]
    private List<AppTelemetryUgcUsedStats> ugcStats = new List<AppTelemetryUgcUsedStats>();
    /// <summary>
    /// Not persisted: on load it keeps the fresh instance from this initializer.
    /// </summary>
    private AppTelemetryDrawingStats drawingStats = new AppTelemetryDrawingStats();
    
    /// <summary>
    /// Persisted, so the count of failed sends survives restarts until ClearFailedEvents resets it
    /// to 0.
    /// </summary>
    [JsonProperty]
    private int failedEventsSinceLastSuccess = 0;
    
    /// <summary>
    /// These three are runtime-only and start at 0 or false after each load.
    /// </summary>
    private float gameStartBatteryLevel;
    private float gameRejoinedTime;
    private bool timingGameRejoin = false;

    /// <summary>
    /// The live lists are returned, so callers see, and can change, the stored records.
    /// </summary>
    public List<AppTelemetryTutorialStats> TutorialStats { get { return this.tutorialStats; } }
    public List<AppTelemetryPassAndPlayStats> PassPlayStats { get { return this.passplayStats; } }
    public List<AppTelemetryPhotoTakenStats> PhotoStats { get { return this.photoStats; } }
    public List<AppTelemetryChatMessageStats> ChatStats { get { return this.chatStats; } }
    public List<AppTelemetryUgcUsedStats> UgcStats { get { return this.ugcStats; } }
    public AppTelemetryDrawingStats DrawingStats { get { return this.drawingStats; } }

    public bool HaveSeenIntro { get { return this.haveSeenIntro; } }
    public bool IsAudioMuted { get { return this.isAudioMuted; } }
    public float GameStartBatteryLevel { get { return this.gameStartBatteryLevel; } }
    public float GameRejoinedTime { get { return this.gameRejoinedTime; } }
    public bool TimingGameRejoin { get { return this.timingGameRejoin; } }

    public int FailedEventsSinceLastSuccess { get { return this.failedEventsSinceLastSuccess; } }

    /// <summary>
    /// Explicit interface members add setters that only code holding the writable interface can
    /// reach.
    /// </summary>
    bool IWritableAppTelemetryState.HaveSeenIntro { get { return this.haveSeenIntro; } set { this.haveSeenIntro = value; } }
    bool IWritableAppTelemetryState.IsAudioMuted { get { return this.isAudioMuted; } set { this.isAudioMuted = value; } }
    float IWritableAppTelemetryState.GameStartBatteryLevel { get { return this.gameStartBatteryLevel; } set { this.gameStartBatteryLevel = value; } }
    float IWritableAppTelemetryState.GameRejoinedTime { get { return this.gameRejoinedTime; } set { this.gameRejoinedTime = value; } }
    bool IWritableAppTelemetryState.TimingGameRejoin { get { return this.timingGameRejoin; } set { this.timingGameRejoin = value; } }


    public int NumPhotosTakenInContext(string zContext)
    {
        // Context matching uses string ==, which is ordinal and case-sensitive.
        return this.photoStats.CountOccurrences(p => p.Context == zContext);
    }

    public int NumChatMessagesSent(string zType)
    {
        // Counts every chat record with this message type, whatever its send/receive value.
        return this.chatStats.CountOccurrences(p => p.MessageType == zType);
    }


    void IWritableAppTelemetryState.ClearTutorialStats()
    {
        this.tutorialStats.Clear();
    }

    void IWritableAppTelemetryState.DrawingStarted()
    {
        // Starting and ending a drawing both clear the stats, so they only describe the drawing in
        // progress and are empty once it ends.
        this.drawingStats.Clear();
    }

    void IWritableAppTelemetryState.DrawingEnded()
    {
        this.drawingStats.Clear();
    }

    void IWritableAppTelemetryState.DrawingToolUsed(eDrawingToolType zType, eDrawingToolSize zSize)
    {
        this.drawingStats.ToolUsed(zType, zSize);
    }

    void IWritableAppTelemetryState.AddTutorialStats(AppTelemetryTutorialStats zTutorialStats)
    {
        // A JSON null for this field would leave it null after loading, so the list is recreated
        // before adding.
        if (this.tutorialStats == null)
        {
            this.tutorialStats = new List<AppTelemetryTutorialStats>();
        }
        this.tutorialStats.Add(zTutorialStats);
    }

    void IWritableAppTelemetryState.AddPassPlayStats(AppTelemetryPassAndPlayStats zPassPlayStats)
    {
        if (this.passplayStats == null)
        {
            this.passplayStats = new List<AppTelemetryPassAndPlayStats>();
        }
        this.passplayStats.Add(zPassPlayStats);
    }

    void IWritableAppTelemetryState.AddPhotoStats(AppTelemetryPhotoTakenStats zPhotoStats)
    {
        if (this.photoStats == null)
        {
            this.photoStats = new List<AppTelemetryPhotoTakenStats>();
        }
        this.photoStats.Add(zPhotoStats);
    }

    void IWritableAppTelemetryState.AddChatStats(AppTelemetryChatMessageStats zChatStats)
    {
        if (this.chatStats == null)
        {
            this.chatStats = new List<AppTelemetryChatMessageStats>();
        }
        this.chatStats.Add(zChatStats);
    }


    void IWritableAppTelemetryState.AddUgcStats(AppTelemetryUgcUsedStats zUgcStats)
    {
        if (this.ugcStats == null)
        {
            this.ugcStats = new List<AppTelemetryUgcUsedStats>();
        }
        this.ugcStats.Add(zUgcStats);
    }

    void IWritableAppTelemetryState.SetForceShowAllTutorialStats(bool zForceShow)
    {
        if (this.tutorialStats != null)
        {
            foreach (AppTelemetryTutorialStats stats in this.tutorialStats)
            {
                stats.SetForceShow(zForceShow);
            }
        }
    }

    void IWritableAppTelemetryState.TutorialActivated(eTutorialType zTutorialType)
    {
        // The first activation of a type creates its record; later ones only update that record's
        // last-seen time, with Find taking the first match.
        if (this.TutorialStats.Exists(x => x.TutorialType == zTutorialType))
        {
            this.TutorialStats.Find(x => x.TutorialType == zTutorialType).SetLastTimeTutorialSeenActivated();
        }
        else
        {
            AppTelemetryTutorialStats newStats = new AppTelemetryTutorialStats(zTutorialType);
            this.tutorialStats.Add(newStats);
        }
    }

    void IWritableAppTelemetryState.UndoUsed()
    {
        this.drawingStats.UndoUsed();
    }

    void IWritableAppTelemetryState.UndoFailedDueToLimit()
    {
        this.drawingStats.UndoFailedDueToLimit();
    }

    void IWritableAppTelemetryState.StoreFailedEvent()
    {
        this.failedEventsSinceLastSuccess++;
    }

    void IWritableAppTelemetryState.ClearFailedEvents()
    {
        this.failedEventsSinceLastSuccess = 0;
    }
}

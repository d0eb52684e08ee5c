/*
 * Forwards app events such as tutorials, pass-and-play games, photos, chat, drawing tools, undo,
 * game rejoin and failed sends to the writable telemetry state held by StateManager. Some calls
 * first wrap their arguments in a stats record. Each call looks the state up again through the
 * property, so no reference is kept between calls.
 */
using UnityEngine;

public class AppTelemetryController
{
    /// <summary>
    /// Read from StateManager.Instance on every access, so calls always reach whatever writable
    /// state the manager currently holds.
    /// </summary>
    private IWritableAppTelemetryState WritableState { get { return StateManager.Instance.WritableAppTelemetryState; } }

    public void TutorialActivated(eTutorialType zTutorialType)
    {
        this.WritableState.TutorialActivated(zTutorialType);
    }

    public void SetAllTutorialForceShow(bool zForceShow)
    {
        this.WritableState.SetForceShowAllTutorialStats(zForceShow);
    }

    public void PassAndPlayCompleted(string zChallengeId, int zNumPlayersInvolved)
    {
        this.WritableState.AddPassPlayStats(new AppTelemetryPassAndPlayStats(zChallengeId, zNumPlayersInvolved));
    }

    public void PhotoTaken(string zContext, eCameraEffect zEffectUsed)
    {
        this.WritableState.AddPhotoStats(new AppTelemetryPhotoTakenStats(zContext, zEffectUsed));
    }

    public void ChatMessageEvent(string zSendReceive, string zMessageType)
    {
        this.WritableState.AddChatStats(new AppTelemetryChatMessageStats(zSendReceive, zMessageType));
    }

    public void RejoinedGame()
    {
        // Uses unscaled real time since startup, so a paused or slowed game clock does not change
        // the recorded rejoin moment.
        this.WritableState.GameRejoinedTime = Time.realtimeSinceStartup;
        this.WritableState.TimingGameRejoin = true;
    }

    public void GameContinued()
    {
        // Only clears the timing flag; the GameRejoinedTime from RejoinedGame is left in place.
        this.WritableState.TimingGameRejoin = false;
    }

    public void GameStarted()
    {
        // Captures the battery level once at game start, as the reference point for later battery
        // readings.
        this.WritableState.GameStartBatteryLevel = DebugBatteryLevel.Instance.GetBatteryLevel();
    }

    public void StoreFailedEvent()
    {
        this.WritableState.StoreFailedEvent();
    }

    public void ClearFailedEvents()
    {
        this.WritableState.ClearFailedEvents();
    }

    public void DrawingStarted()
    {
        this.WritableState.DrawingStarted();
    }

    public void DrawingToolUsed(eDrawingToolType zType, eDrawingToolSize zSize)
    {
        this.WritableState.DrawingToolUsed(zType, zSize);
    }

    public void UndoUsed()
    {
        this.WritableState.UndoUsed();
    }

    public void UndoFailedDueToLimit()
    {
        this.WritableState.UndoFailedDueToLimit();
    }

    public void DrawingEnded()
    {
        this.WritableState.DrawingEnded();
    }

    public void UgcUsedInGame(string zChallengeId)
    {
        this.WritableState.AddUgcStats(new AppTelemetryUgcUsedStats(zChallengeId));
    }
}

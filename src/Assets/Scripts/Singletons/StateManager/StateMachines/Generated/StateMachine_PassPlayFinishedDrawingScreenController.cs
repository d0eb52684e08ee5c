/// <summary>
/// Ends a pass-and-play drawing round by restarting or finishing the game, and reports completion
/// to telemetry first either way.
/// </summary>
public class PassPlayFinishedDrawingScreenRequestProcessor : RequestProcessor
{
    public PassPlayFinishedDrawingScreenRequestProcessor()
    {
    }

    public void ProcessRequest(PassPlayFinishedDrawingScreenRestartGameRequest zR)
    {
        PassPlayState aPPState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState;

        // Telemetry goes first, so it reads ChallengeId and TimesDrawnOn as they stand before the
        // restart.
        SystemInterface.TelemetryWorker.SendPassAndPlayCompleteEvent(aPPState.CreationState.ChallengeId, aPPState.TimesDrawnOn);

        SystemInterface.PassPlayWorker.RestartGame();
    }

    public void ProcessRequest(PassPlayFinishedDrawingScreenFinishGameRequest zR)
    {
        PassPlayState aPPState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState;

        // Same completion event as the restart path, also read before the worker call.
        SystemInterface.TelemetryWorker.SendPassAndPlayCompleteEvent(aPPState.CreationState.ChallengeId, aPPState.TimesDrawnOn);

        SystemInterface.PassPlayWorker.FinishGame();
    }
}

/// <summary>
/// Writable pass-and-play flow state: the game-flow, drawing, timer and pause states, the creation
/// being made, the saved UGC id and the drawing counters.
/// </summary>
public interface IWritablePassPlayState
{
    PassPlayState.eGameFlowState State
    {
        get;
        set;
    }

    IWritablePassPlayCreationState CreationState 
    { 
        get;
        set;
    }

    string SavedUgcId
    {
        get;
        set;
    }
    float DrawingTimer { get; set; }
    int TimesDrawnOn { get; set; }
    PassPlayState.eDrawingState DrawingState { get; set; }
    PassPlayState.eDrawingTimerState DrawingTimerState { get; set; }
    PassPlayState.ePauseState PauseState { get; set; }
    /// <summary>
    /// Stored apart from DrawingTimer, so the running value and its length are set independently.
    /// </summary>
    float DrawingTimerDuration { get; set; }
}

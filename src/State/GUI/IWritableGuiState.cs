/// <summary>
/// Writable GUI state: the current screen, a history of recorded screens that can be popped or
/// peeked, and blocking async processes named by string.
/// </summary>
public interface IWritableGuiState
{
    GuiScreenState CurrentScreen { get; set; }

    GUIScreenStateRecording PopPreviousScreen();
    GUIScreenStateRecording PeekPreviousScreen();
    /// <summary>
    /// The overload with zSteps peeks further back than one screen.
    /// </summary>
    GUIScreenStateRecording PeekPreviousScreen( int zSteps );
    GUIScreenStateRecording PeekCurrentScreen();

    /// <summary>
    /// zConfig defaults to null, so a screen can be recorded with no initial configuration.
    /// </summary>
    void RecordScreen( eGuiScreenType zType, GuiScreenInitialConfiguration zConfig = null );

    void RegisterBlockingAsyncProcess( string zIdentifier );

    void ClearBlockingAsyncProcess( string zIdentifier );
}

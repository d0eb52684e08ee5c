/// <summary>
/// Direct command carrying a previous and a current joker count. Both are plain ints stored without
/// range checks, and the command dispatches to the handler's overload for this type.
/// </summary>
public class JokerScreenDirectCommandEventArgs : DirectCommandEventArgs
{
    public JokerScreenDirectCommandEventArgs(int zPrevious, int zCurrent)
    {
        PreviousJokerCount = zPrevious;
        CurrentJokerCount = zCurrent;
    }

    public int PreviousJokerCount { get; private set; }
    public int CurrentJokerCount { get; private set; }
    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}

/// <summary>
/// Carries no data; its type alone selects the input handler's overload for clearing answer images.
/// </summary>
public class ClearAnswerImagesEventArgs : ConsoleConnectivityEventArgs
{
    public ClearAnswerImagesEventArgs()
    {
    }

    #region Implemented InputEventArgs
    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
    #endregion
}

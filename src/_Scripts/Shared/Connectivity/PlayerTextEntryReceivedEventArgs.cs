/// <summary>
/// Carries a player id and that player's answer text. The handshake is sealed, so subclasses keep
/// this dispatch to the input handler's overload.
/// </summary>
public class PlayerTextEntryReceivedEventArgs : ConsoleConnectivityEventArgs
{
    public PlayerTextEntryReceivedEventArgs(int zPlayerId, string zAnswerText)
    {
        PlayerId = zPlayerId;
        AnswerText = zAnswerText;
    }

    public int PlayerId { get; private set; }
    public string AnswerText { get; private set; }

    public sealed override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent( this );
    }
}

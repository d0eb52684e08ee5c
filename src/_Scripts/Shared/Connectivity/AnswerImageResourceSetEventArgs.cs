/// <summary>
/// Reports the GUID and optional name (empty by default) of the image set for the answer at
/// AnswerIndex, and hands itself to the input handler's matching overload.
/// </summary>
public class AnswerImageResourceSetEventArgs : ConsoleConnectivityEventArgs
{
    public AnswerImageResourceSetEventArgs(int zAnswerIndex, string zGUID, string zName = "")
    {
        AnswerIndex = zAnswerIndex;
        GUID = zGUID;
        Name = zName;
    }

    public int AnswerIndex { get; private set; }
    public string GUID { get; private set; }
    public string Name { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}

/// <summary>
/// Base class for Chat Request.
/// Subclasses define each Chat Request.
/// <see cref="ChatLogRequestProcessor"/>
/// </summary>
public abstract class ChatLogRequest : Request
{
    /// <summary>
    /// Sealed so every chat request enters the system through its ChatLogRequest overload.
    /// </summary>
    public sealed override void PerformProcessorHandshake(RequestProcessorSystem zSystem)
    {
        zSystem.ProcessRequest(this);
    }

    public abstract void PerformProcessorHandshake(ChatLogRequestProcessor zProcessor);
}

/// <summary>
/// Event args for when a share operation has signalled its completion,
/// whether success or otherwise.
/// </summary>
public class SocialShareCompletedEventArgs : SocialShareEventArgs
{
    public SocialSharePlugin.eCompletionResult Result { get; private set; }

    public SocialShareCompletedEventArgs(SocialSharePlugin.eCompletionResult zResult) : base()
    {
        Result = zResult;
    }
    
    /// <summary>
    /// Second step of the dispatch, routing to the handler overload for this concrete type.
    /// </summary>
    public sealed override void PerformInputHandlerHandshake(SocialShareInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}

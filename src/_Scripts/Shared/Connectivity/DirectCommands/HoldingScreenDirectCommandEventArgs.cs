/// <summary>
/// Direct command carrying holding screen text, a NetworkLibrary holding screen type and the
/// TextIsStringId flag, and dispatching to the input handler's overload for this type.
/// </summary>
public class HoldingScreenDirectCommandEventArgs : DirectCommandEventArgs
{
    /// <summary>
    /// TextIsStringId defaults to false when omitted; note that it is the last parameter although
    /// the type comes second.
    /// </summary>
    public HoldingScreenDirectCommandEventArgs(string zHoldingScreenText, NetworkLibrary.eHoldingScreenType zHoldingScreenType, bool zTextIsStringId = false )
    {
        HoldingScreenText = zHoldingScreenText;
        TextIsStringId = zTextIsStringId;
        HoldingScreenType = zHoldingScreenType;
    }

    public string HoldingScreenText { get; private set; }
    public bool TextIsStringId { get; private set; }
    public NetworkLibrary.eHoldingScreenType HoldingScreenType { get; private set; }

    public override void PerformInputHandlerHandshake(ConsoleConnectivityInputHandler zEventProcessor)
    {
        zEventProcessor.HandleEvent(this);
    }
}

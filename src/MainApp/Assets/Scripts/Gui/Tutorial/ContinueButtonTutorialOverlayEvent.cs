/// <summary>
/// Tutorial continue-button input that dispatches itself to the handler's matching HandleEvent
/// overload.
/// </summary>
public class ContinueButtonTutorialOverlayEvent : TutorialOverlayUserInputEventArgs
{
    #region implemented abstract members of TutorialOverlayUserInputEventArgs
    public override void PerformInputHandlerHandshake(TutorialOverlayInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
    #endregion
}

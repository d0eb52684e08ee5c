/// <summary>
/// Tutorial finished-closing input that dispatches itself to the handler's matching HandleEvent
/// overload.
/// </summary>
public class TutorialFinishedClosingEvent : TutorialOverlayUserInputEventArgs
{
	#region implemented abstract members of TutorialOverlayUserInputEventArgs
	public override void PerformInputHandlerHandshake(TutorialOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
	#endregion
}

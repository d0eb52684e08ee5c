/// <summary>
/// Routes GUI events to seven sub-handlers that it creates in its field initialisers. Its
/// SetSystemInterfaceReference override passes its own reference on to every sub-handler, so all of
/// them share it. Each HandleEvent overload calls PerformInputHandlerHandshake on the event with
/// the matching sub-handler. The overlay and screen sub-handlers each receive both user-input and
/// animation events.
/// </summary>
public class GuiInputHandler : InputHandler
{
	private PartyGameInputHandler partyGameInputHandler = new PartyGameInputHandler();

	private PartyGameProfileFlowInputHandler partyGameProfileFlowInputHandler = new PartyGameProfileFlowInputHandler();

	private DebugServerInputHandler debugServerInputHandler = new DebugServerInputHandler();

	private GuiBackEventInputHandler backInputHandler = new GuiBackEventInputHandler();

	private GuiOverlayInputHandler overlayInputHandler = new GuiOverlayInputHandler();

	private GuiScreenInputHandler screenInputHandler = new GuiScreenInputHandler();

	private SoundInputHandler soundInputHandler = new SoundInputHandler();

	/// <summary>
	/// A sub-handler added as a field must also be added here, or it never receives the reference
	/// from this router.
	/// </summary>
	public override void SetSystemInterfaceReference(IInputHandlerEventProcessorProvider zReference)
	{
		base.SetSystemInterfaceReference(zReference);
		this.partyGameInputHandler.SetSystemInterfaceReference(zReference);
		this.partyGameProfileFlowInputHandler.SetSystemInterfaceReference(zReference);
		this.debugServerInputHandler.SetSystemInterfaceReference(zReference);
		this.backInputHandler.SetSystemInterfaceReference(zReference);
		this.overlayInputHandler.SetSystemInterfaceReference(zReference);
		this.screenInputHandler.SetSystemInterfaceReference(zReference);
		this.soundInputHandler.SetSystemInterfaceReference(zReference);
	}

	public void HandleEvent(PartyGameInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.partyGameInputHandler);
	}

	public void HandleEvent(DebugServerUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.debugServerInputHandler);
	}

	public void HandleEvent(BackEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.backInputHandler);
	}

	public void HandleEvent(GuiOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.overlayInputHandler);
	}

	public void HandleEvent(GuiOverlayAnimationEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.overlayInputHandler);
	}

	public void HandleEvent(GuiScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.screenInputHandler);
	}

	public void HandleEvent(GuiScreenAnimationEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.screenInputHandler);
	}

	public void HandleEvent(PartyGameProfileFlowEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.partyGameProfileFlowInputHandler);
	}

	public void HandleEvent(SoundEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.soundInputHandler);
	}
}

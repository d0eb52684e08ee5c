/// <summary>
/// Routes overlay-related input for the whole GUI. When an overlay's entrance or exit animation
/// ends, a MarkGuiOverlayTransitionCompleteRequest tagged IN or OUT is sent directly. Each
/// overlay's user-input event is handed to the matching sub-handler through
/// PerformInputHandlerHandshake on the event itself. The sub-handlers are created once, as field
/// initialisers, and live as long as this object. SetSystemInterfaceReference must run before
/// events arrive: it stores the reference here and pushes the same reference into every
/// sub-handler, which sends its own requests through its own SystemInterface.
/// </summary>
public class GuiOverlayInputHandler : InputHandler
{
	/// <summary>
	/// There is one sub-handler per overlay kind. Field initialisers run before the constructor
	/// body, so every sub-handler already exists when SetSystemInterfaceReference forwards the
	/// reference to it.
	/// </summary>
	private SmallCameraOverlayInputHandler smallCameraOverlayInputHandler = new SmallCameraOverlayInputHandler();
	private CameraEffectsPanelOverlayInputHandler cameraEffectsPanelOverlayInputHandler = new CameraEffectsPanelOverlayInputHandler();
	private ProfileEntryCrumbsOverlayInputHandler profileEntryCrumbsOveralyInputHandler = new ProfileEntryCrumbsOverlayInputHandler();
	private UnaryPopupOverlayInputHandler unaryPopupOverlayInputHandler = new UnaryPopupOverlayInputHandler();
	private BinaryPopupOverlayInputHandler binaryPopupOverlayInputHandler = new BinaryPopupOverlayInputHandler();
	private BinaryObjectPopupOverlayInputHandler binaryObjectPopupOverlayInputHandler = new BinaryObjectPopupOverlayInputHandler();
	private SlideToConfirmOverlayInputHandler slideToConfirmOverlayInputHandler = new SlideToConfirmOverlayInputHandler();
	private ChatLogOverlayInputHandler chatLogOverlayInputHandler = new ChatLogOverlayInputHandler();
	private NavigationBarOverlayInputHandler navigationBarOverlayInputHandler = new NavigationBarOverlayInputHandler();
	private OptionsOverlayInputHandler optionsOverlayInputHandler = new OptionsOverlayInputHandler();
	private ConnectionWarningPopupOverlayInputHandler connectionWarningPopupOverlayInputHandler = new ConnectionWarningPopupOverlayInputHandler();
	private IntroSlidesOverlayInputHandler introSlidesOverlayInputHandler = new IntroSlidesOverlayInputHandler();
	private TutorialOverlayInputHandler tutorialOverlayInputHandler = new TutorialOverlayInputHandler();
	private DisconnectedPopupOverlayInputHandler disconnectedPopupOverlayInputHandler = new DisconnectedPopupOverlayInputHandler();

	public GuiOverlayInputHandler()
	{
	}

	/// <summary>
	/// Any new sub-handler field needs a matching line here, or that sub-handler will never receive
	/// the reference it uses to send requests.
	/// </summary>
	public override void SetSystemInterfaceReference(IInputHandlerEventProcessorProvider zReference)
	{
		base.SetSystemInterfaceReference(zReference);
		this.smallCameraOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.cameraEffectsPanelOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.profileEntryCrumbsOveralyInputHandler.SetSystemInterfaceReference(zReference);
		this.unaryPopupOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.binaryPopupOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.binaryObjectPopupOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.slideToConfirmOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.chatLogOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.navigationBarOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.optionsOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.connectionWarningPopupOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.introSlidesOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.tutorialOverlayInputHandler.SetSystemInterfaceReference(zReference);
		this.disconnectedPopupOverlayInputHandler.SetSystemInterfaceReference(zReference);
	}

	/// <summary>
	/// The overlay type comes from the event, so this one method serves the entrance animation of
	/// every overlay kind.
	/// </summary>
	public void HandleEvent(GuiOverlayFinishedIntroEventArgs zE)
	{
		base.SystemInterface.ProcessRequest(new MarkGuiOverlayTransitionCompleteRequest(zE.OverlayType, eTransitionType.IN));
	}

	/// <summary>
	/// This mirrors the intro handler, but marks the OUT transition as complete.
	/// </summary>
	public void HandleEvent(GuiOverlayFinishedOutroEventArgs zE)
	{
		base.SystemInterface.ProcessRequest(new MarkGuiOverlayTransitionCompleteRequest(zE.OverlayType, eTransitionType.OUT));
	}

	/// <summary>
	/// This method picks the sub-handler by the event's static type and hands it to the event's
	/// handshake. The overloads below all follow this same one-line pattern.
	/// </summary>
	public void HandleEvent(SmallCameraOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.smallCameraOverlayInputHandler);
	}

	public void HandleEvent(CameraEffectsPanelOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.cameraEffectsPanelOverlayInputHandler);
	}

	public void HandleEvent(ProfileEntryCrumbsOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.profileEntryCrumbsOveralyInputHandler);
	}

	public void HandleEvent(UnaryPopupOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.unaryPopupOverlayInputHandler);
	}

	public void HandleEvent(BinaryPopupOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.binaryPopupOverlayInputHandler);
	}

	public void HandleEvent(BinaryObjectPopupOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.binaryObjectPopupOverlayInputHandler);
	}

	public void HandleEvent(SlideToConfirmOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.slideToConfirmOverlayInputHandler);
	}

	public void HandleEvent(ChatLogOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.chatLogOverlayInputHandler);
	}

	public void HandleEvent(NavigationBarOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.navigationBarOverlayInputHandler);
	}

	public void HandleEvent(OptionsOverlayInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.optionsOverlayInputHandler);
	}

	public void HandleEvent(ConnectionWarningPopupOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.connectionWarningPopupOverlayInputHandler);
	}

	public void HandleEvent(IntroSlidesOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.introSlidesOverlayInputHandler);
	}

	public void HandleEvent(TutorialOverlayUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.tutorialOverlayInputHandler);
	}

	public void HandleEvent(DisconnectedPopupUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(this.disconnectedPopupOverlayInputHandler);
	}
}

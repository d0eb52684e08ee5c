/// <summary>
/// Drives the tutorial overlay. Opening builds a configuration for the requested tutorial type and
/// opens the overlay. Updating changes type, mode and auto-open on the overlay already shown.
/// Closing and mode changes pass straight through. Open and update both also send the
/// tutorial-finished telemetry request for the tutorial type.
/// </summary>
public class TutorialInputHandler : InputHandler
{
	public void HandleEvent(OpenOverlayTutorialEventArgs zE)
	{
		TutorialOverlayInitialConfiguration overlayConfig = BuildTutorialOverlayConfig(zE.TutorialType, zE.AutoOpen);
		SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.TUTORIAL, overlayConfig));
		// Telemetry is requested right after the overlay opens, on the same tutorial type.
		SystemInterface.ProcessRequest(new SendTutorialFinishedTelemetryRequest(zE.TutorialType));
	}

	public void HandleEvent(CloseOverlayTutorialEventArgs zE)
	{
		SystemInterface.ProcessRequest(new GuiCloseOverlayRequest(eGuiOverlayType.TUTORIAL));
	}

	public void HandleEvent(UpdateTypeOverlayTutorialEventArgs zE)
	{
		SystemInterface.ProcessRequest(new ChangeTutorialTypeOverlayRequest(zE.TutorialType));
		// AUTO_OPEN mode is used when AutoOpen is set and FORCED otherwise. The flag itself is
		// also stored by its own request.
		SystemInterface.ProcessRequest(new ChangeModeTutorialOverlayRequest(zE.AutoOpen ? eTutorialVisualMode.AUTO_OPEN : eTutorialVisualMode.FORCED));
		SystemInterface.ProcessRequest(new ChangeAutoOpenTutorialOverlayRequest(zE.AutoOpen));
		SystemInterface.ProcessRequest(new SendTutorialFinishedTelemetryRequest(zE.TutorialType));
	}

	public void HandleEvent(ChangeModeTutorialOverlayEventArgs zE)
	{
		SystemInterface.ProcessRequest(new ChangeModeTutorialOverlayRequest(zE.Mode));
	}

	/// <summary>
	/// Each listed type starts from a clone of its preset, and unlisted types get a clone of the
	/// None preset. For example, CHAT_BAR with zAutoOpen true yields a ChatBar clone with AutoOpen
	/// set and the TUTORIAL_AUTO_OPEN_INTRO in-transition.
	/// </summary>
	private TutorialOverlayInitialConfiguration BuildTutorialOverlayConfig(eTutorialType zTutorialType, bool zAutoOpen)
	{
		TutorialOverlayInitialConfiguration overlayConfig = TutorialOverlayInitialConfiguration.None;

		switch (zTutorialType)
		{
			case eTutorialType.DRAWING:
				overlayConfig = TutorialOverlayInitialConfiguration.Clone(TutorialOverlayInitialConfiguration.Drawing);
				break;
			case eTutorialType.FLICK_CONFIRM_ANSWER:
				overlayConfig = TutorialOverlayInitialConfiguration.Clone(TutorialOverlayInitialConfiguration.FlickAnswer);
				break;
			case eTutorialType.FLICK_CONFIRM_SEND:
				overlayConfig = TutorialOverlayInitialConfiguration.Clone(TutorialOverlayInitialConfiguration.FlickSend);
				break;
			case eTutorialType.MANUAL_IP:
				overlayConfig = TutorialOverlayInitialConfiguration.Clone(TutorialOverlayInitialConfiguration.ManualIp);
				break;
			case eTutorialType.CREATE_HUB:
				overlayConfig = TutorialOverlayInitialConfiguration.Clone(TutorialOverlayInitialConfiguration.CreateHub);
				break;
			case eTutorialType.CHAT_OPEN:
				overlayConfig = TutorialOverlayInitialConfiguration.Clone(TutorialOverlayInitialConfiguration.Chat);
				break;
			case eTutorialType.CHAT_BAR:
				overlayConfig = TutorialOverlayInitialConfiguration.Clone(TutorialOverlayInitialConfiguration.ChatBar);
				break;
			default:
				overlayConfig = TutorialOverlayInitialConfiguration.Clone(TutorialOverlayInitialConfiguration.None);
				break;
		}

		// AutoOpen is always written. Without auto-open, the in-transition type stays whatever the
		// cloned preset carries.
		overlayConfig.AutoOpen = zAutoOpen;
		if(zAutoOpen)
		{
			overlayConfig.InTransitionType = eGuiOverlayTransitionType.TUTORIAL_AUTO_OPEN_INTRO;
		}

		return overlayConfig;
	}
}

/// <summary>
/// Runs per-frame work for each tick event. It feeds the current time to the camera, updates the
/// framerate and battery debug overlays when they exist, and advances the pass-play drawing timer
/// by the frame's delta only while drawing is live. The checks run in a fixed order each tick, and
/// the camera and battery-timer requests are single shared instances.
/// </summary>
public class TickInputHandler : InputHandler
{
	/// <summary>
	/// Both requests are created once and reused every tick. The camera request is reset with the
	/// new time before each send.
	/// </summary>
	private static CameraTickRequest cameraTickRequest = new CameraTickRequest(0);
	private static UpdateBatteryTimerRequest updateBatteryTimerRequest = new UpdateBatteryTimerRequest();

	public void HandleEvent(TickUpdateEventArgs zE)
	{
		CheckCameraShutdownTime(zE.CurrentTime);
		CalculateAndStoreFramerate(zE.DeltaTime);
		CalculateAndDisplayBatteryLevel(zE.DeltaTime);

		CheckPassPlayDrawingTime(zE.DeltaTime);
	}

	private void CheckPassPlayDrawingTime(float zDeltaTime)
	{
		if(CanUpdatePassPlayDrawingTime())
		{
			SystemInterface.ProcessRequest(new PassPlayDrawingTickRequest(zDeltaTime));
		}
	}

	/// <summary>
	/// All of these must hold: a pass-play game is running, the flow state is DRAWING, the drawing
	/// screen is current and not mid-transition, the game is unpaused, and the tutorial overlay is
	/// absent or CLOSED. If any check fails, the method returns false and the timer does not
	/// advance.
	/// </summary>
	private bool CanUpdatePassPlayDrawingTime()
	{
		if(SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame)
		{
			if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState.State == PassPlayState.eGameFlowState.DRAWING &&
				SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType == eGuiScreenType.DRAWING)
			{
				DrawingScreenState drawingScreen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;

				if (!drawingScreen.IsMidTransition &&
					SingletonMonoBehaviour<StateManager>.Instance.AppState.PassPlayState.PauseState == PassPlayState.ePauseState.UNPAUSED)
				{
					TutorialOverlayState tutorialState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState;
					if (tutorialState == null || tutorialState.TutorialMode == eTutorialVisualMode.CLOSED)
					{
						return true;
					}
				}
			}
		}

		return false;
	}

	private void CheckCameraShutdownTime(float zCurrentTime)
	{
		cameraTickRequest.Reset(zCurrentTime);
		SystemInterface.ProcessRequest(cameraTickRequest);
	}

	private void CalculateAndStoreFramerate(float zDeltaTime)
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.FRAMERATE_DISPLAY))
		{
			// For example, a delta of 0.02 seconds gives 50 frames per second.
			float frameRate = 1 / zDeltaTime;
			SystemInterface.ProcessRequest(new UpdateFramerateDisplayValueRequest(frameRate));
		}
	}

	private void CalculateAndDisplayBatteryLevel(float zDeltaTime)
	{
		// The battery timer request is sent every tick, whether or not the battery overlay is
		// shown.
		SystemInterface.ProcessRequest(updateBatteryTimerRequest);

		// The display is refreshed only when the battery overlay exists and BatteryQueryTimer
		// exceeds 10.0.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.BATTERY_DISPLAY) &&
			SingletonMonoBehaviour<StateManager>.Instance.AppState.DebugAppState.BatteryQueryTimer > 10.0f)
		{
			float batteryLevel = 0.0f;
			DebugBatteryLevel.eBatteryChargeState chargeState = DebugBatteryLevel.eBatteryChargeState.UNDEFINED;

			SystemInterface.ProcessRequest(new UpdateBatteryDisplayValueRequest(batteryLevel, chargeState));
		}
	}
}

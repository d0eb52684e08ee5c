/// <summary>
/// Forwards UGC create-hub and challenge-screen input events to two nested handlers and wires those
/// handlers to the same system interface. It also holds the challenge-button logic for drawing and
/// writing. If a creation of that type is already shelved, a popup opens for the challenge.
/// Otherwise a new creation is started and the user is taken to drawing, photo or text entry.
/// </summary>
public class UGCScreenInputHandler : InputHandler
{
	/// <summary>
	/// The nested handlers have no interface reference until SetSystemInterfaceReference passes
	/// this handler's provider on to them.
	/// </summary>
	private UgcCreateHubScreenInputHandler createHubScreenInputHandler = new UgcCreateHubScreenInputHandler();
	private UgcChallengeScreenInputHandler challengeScreenInputHandler = new UgcChallengeScreenInputHandler();

	public override void SetSystemInterfaceReference(IInputHandlerEventProcessorProvider zReference)
	{
		// The base call sets this handler's reference first, and the nested handlers then receive
		// the same provider.
		base.SetSystemInterfaceReference(zReference);

		createHubScreenInputHandler.SetSystemInterfaceReference(zReference);
		challengeScreenInputHandler.SetSystemInterfaceReference(zReference);
	}

	public void HandleEvent(UgcCreateHubScreenUserInputEventArgs zE)
	{
		// The event is handed the create-hub handler and performs its handshake with it.
		// Challenge-screen events do the same with the challenge handler.
		zE.PerformInputHandlerHandshake(createHubScreenInputHandler);
	}

	public void HandleEvent(UgcChallengeScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(challengeScreenInputHandler);
	}

	private void HandleDrawingChallengeButtonClicked(string zChallengeId)
	{
		// With a drawing already shelved, nothing new is started. The popup configuration carries
		// DRAWING and the challenge id.
		if(UGCState.ShelvedCreations.HasAShelvedDrawingCreation)
		{
			BinaryObjectPopupOverlayInitialConfiguration popupOverlayConfig = new BinaryObjectPopupOverlayInitialConfiguration(eUgcChallengeType.DRAWING, zChallengeId);
			SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_OBJECT_POPUP, popupOverlayConfig));
		}
		else
		{
			SystemInterface.ProcessRequest(new UgcStartDrawingCreationRequest(eUgcCreationGenesis.CHALLENGE, zChallengeId));
			UgcShelvedCreationStateContainer shelvedCreations = UGCState.ShelvedCreations;

			// The shelved state is read again after the start request. If a shelved drawing now
			// exists for this same challenge id, the drawing screen opens with the drawing
			// tutorial. Otherwise the camera is set up and the take-photo screen is shown first.
			if(shelvedCreations.HasAShelvedDrawingCreation && shelvedCreations.ShelvedDrawingCreation.ChallengeId == zChallengeId)
			{
				DrawingScreenInitialConfiguration drawingScreenConfig = DrawingScreenInitialConfiguration.Clone(DrawingScreenInitialConfiguration.ChallengeDrawing);

				SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.DRAWING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.DRAWING_INTRO_WITH_DELAY, drawingScreenConfig, GuiChangeScreenRequest.eChangePriority.NORMAL));
				SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.DRAWING));
			}
			else
			{
				// The camera is set to rear-facing with UGC intent before the take-photo screen is
				// requested.
				SystemInterface.ProcessRequest(new CameraChangeFacingDirectionRequest(eCameraFacingDirection.REAR_FACING));
				SystemInterface.ProcessRequest(new CameraChangeIntentRequest(eCameraIntent.UGC));

				SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.TAKE_PHOTO, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, TakePhotoScreenInitialConfiguration.ChallengeDrawingPhoto, GuiChangeScreenRequest.eChangePriority.NORMAL));
			}
		}
	}

	/// <summary>
	/// This follows the drawing path without the photo step or the second shelved check. With no
	/// shelved writing, a writing creation is started and the text-entry screen opens with a cloned
	/// challenge configuration.
	/// </summary>
	private void HandleWritingChallengeButtonClicked(string zChallengeId)
	{
		if(UGCState.ShelvedCreations.HasAShelvedWritingCreation)
		{
			BinaryObjectPopupOverlayInitialConfiguration popupOverlayConfig = new BinaryObjectPopupOverlayInitialConfiguration(eUgcChallengeType.WRITING, zChallengeId);
			SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.BINARY_OBJECT_POPUP, popupOverlayConfig));
		}
		else
		{
			SystemInterface.ProcessRequest(new UgcStartWritingCreationRequest(eUgcCreationGenesis.CHALLENGE, zChallengeId));
			TextEntryScreenInitialConfiguration clonedConfiguration = TextEntryScreenInitialConfiguration.Clone(TextEntryScreenInitialConfiguration.ChallengeTextEntry);
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.TEXT_ENTRY, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, clonedConfiguration, GuiChangeScreenRequest.eChangePriority.NORMAL));
		}
	}
}

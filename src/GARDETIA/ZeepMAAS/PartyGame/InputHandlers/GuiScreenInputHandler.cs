/*
 * Acts as the single entry point for GUI screen events. It owns one handler per screen and
 * forwards each screen's events to that handler through the event's handshake call, while handling
 * screen-wide intro, outro and joker animation events itself. SetSystemInterfaceReference passes
 * one provider to this class and to every child handler. When an outro ends, it decides from the
 * running activity and the incoming screen whether that activity is stopped before the transition
 * completes.
 */
using UnityEngine;

public class GuiScreenInputHandler : InputHandler
{
	/// <summary>
	/// Child handlers are created once with this object and reused for every event of their screen,
	/// so any state they keep lasts across events.
	/// </summary>
	private DrawingScreenInputHandler drawingScreenInputHandler = new DrawingScreenInputHandler();

	private TakePhotoScreenInputHandler takePhotoScreenInputHandler = new TakePhotoScreenInputHandler();

	private UGCScreenInputHandler ugcScreenInputHandler = new UGCScreenInputHandler();

	private TextEntryScreenInputHandler textEntryScreenInputHandler = new TextEntryScreenInputHandler();

	private MainMenuScreenInputHandler mainMenuScreenInputHandler = new MainMenuScreenInputHandler();

	private ChooseAnswerScreenInputHandler chooseAnswerScreenInputHandler = new ChooseAnswerScreenInputHandler();

	private PartyContinueScreenInputHandler partyContinueScreenInputHandler = new PartyContinueScreenInputHandler();

	private MimicPhotoScreenInputHandler mimicPhotoScreenInputHandler = new MimicPhotoScreenInputHandler();

	private QuickDrawPhotoScreenInputHandler quickDrawPhotoScreenInputHandler = new QuickDrawPhotoScreenInputHandler();

	private ProfilePortraitPhotoScreenInputHandler profilePortraitPhotoScreenInputHandler = new ProfilePortraitPhotoScreenInputHandler();

	private PassPlayPassScreenInputHandler passPlayBetweenDrawingScreenInputHandler = new PassPlayPassScreenInputHandler();

	private PassPlayFinishedDrawingScreenInputHandler passPlayFinishedDrawingScreenInputHandler = new PassPlayFinishedDrawingScreenInputHandler();

	private PassPlayTakePhotoScreenInputHandler passPlayTakePhotoScreenInputHandler = new PassPlayTakePhotoScreenInputHandler();

	private PartyUgcPickerScreenInputHandler partyUgcPickerScreenInputHandler = new PartyUgcPickerScreenInputHandler();

	private ConfirmProfileScreenInputHandler confirmProfileScreenInputHandler = new ConfirmProfileScreenInputHandler();

	private ManualIpEntryScreenInputHandler manualIpEntryScreenInputHandler = new ManualIpEntryScreenInputHandler();

	private ChoosePS4ScreenInputHandler choosePS4ScreenInputHandler = new ChoosePS4ScreenInputHandler();

	private ConnectionHelpScreenInputHandler connectionHelpScreenInputHandler = new ConnectionHelpScreenInputHandler();

	private StartupScreenInputHandler startupScreenInputHandler = new StartupScreenInputHandler();

	private InitialIntroScreenInputHandler initialIntroScreenInputHandler = new InitialIntroScreenInputHandler();

	private LegalInfoScreenInputHandler legalInfoScreenInputHandler = new LegalInfoScreenInputHandler();

	/// <summary>
	/// Calls the base first, then forwards the same provider to all 21 child fields; a child field
	/// added above without a matching line here would not receive it.
	/// </summary>
	public override void SetSystemInterfaceReference(IInputHandlerEventProcessorProvider zReference)
	{
		base.SetSystemInterfaceReference(zReference);
		mimicPhotoScreenInputHandler.SetSystemInterfaceReference(zReference);
		drawingScreenInputHandler.SetSystemInterfaceReference(zReference);
		takePhotoScreenInputHandler.SetSystemInterfaceReference(zReference);
		ugcScreenInputHandler.SetSystemInterfaceReference(zReference);
		textEntryScreenInputHandler.SetSystemInterfaceReference(zReference);
		mainMenuScreenInputHandler.SetSystemInterfaceReference(zReference);
		chooseAnswerScreenInputHandler.SetSystemInterfaceReference(zReference);
		partyContinueScreenInputHandler.SetSystemInterfaceReference(zReference);
		quickDrawPhotoScreenInputHandler.SetSystemInterfaceReference(zReference);
		profilePortraitPhotoScreenInputHandler.SetSystemInterfaceReference(zReference);
		passPlayBetweenDrawingScreenInputHandler.SetSystemInterfaceReference(zReference);
		passPlayFinishedDrawingScreenInputHandler.SetSystemInterfaceReference(zReference);
		passPlayTakePhotoScreenInputHandler.SetSystemInterfaceReference(zReference);
		partyUgcPickerScreenInputHandler.SetSystemInterfaceReference(zReference);
		confirmProfileScreenInputHandler.SetSystemInterfaceReference(zReference);
		manualIpEntryScreenInputHandler.SetSystemInterfaceReference(zReference);
		choosePS4ScreenInputHandler.SetSystemInterfaceReference(zReference);
		connectionHelpScreenInputHandler.SetSystemInterfaceReference(zReference);
		startupScreenInputHandler.SetSystemInterfaceReference(zReference);
		initialIntroScreenInputHandler.SetSystemInterfaceReference(zReference);
		legalInfoScreenInputHandler.SetSystemInterfaceReference(zReference);
	}

	/// <summary>
	/// CHANGE_SCREEN moves to the general holding screen; NO_ACTION_PLEASE and any value not listed
	/// do nothing, as there is no default case.
	/// </summary>
	public void HandleEvent(GuiScreenFinishedJokerAnimationEventArgs zE)
	{
		switch (zE.Type)
		{
		case GuiScreenFinishedJokerAnimationEventArgs.eType.CHANGE_SCREEN:
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA));
			break;
		case GuiScreenFinishedJokerAnimationEventArgs.eType.NO_ACTION_PLEASE:
			break;
		}
	}

	/// <summary>
	/// The event's data is not read; it only ends the GUI's intro transition.
	/// </summary>
	public void HandleEvent(GuiScreenFinishedIntroAnimationEventArgs zE)
	{
		SystemInterface.ProcessRequest(new GUIEndIntroTransitionRequest());
	}

	public void HandleEvent(GuiScreenFinishedOutroAnimationEventArgs zE)
	{
		// CurrentScreen is expected to be a transitioning state here; its construction info names
		// the screen being entered.
		TransitioningGuiScreenState transitioningGuiScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
		// The stop check runs before the outro is ended, so an activity that does not belong on
		// the incoming screen is stopped first.
		if (ShouldStopActivityWhenEnteringScreen(transitioningGuiScreenState.ConstructionInfo.screenType))
		{
			SystemInterface.ProcessRequest(new StopActivityRequest());
		}
		// The event's IntroType is passed through unchanged to the end-of-outro request.
		SystemInterface.ProcessRequest(new GUIEndOutroTransitionRequest(zE.IntroType));
	}

	/// <summary>
	/// From here on, each method picks the child handler for one event family and hands over
	/// through the event's PerformInputHandlerHandshake, so this class holds no per-screen logic of
	/// its own.
	/// </summary>
	public void HandleEvent(ChooseAnswerScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(chooseAnswerScreenInputHandler);
	}

	public void HandleEvent(DrawingScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(drawingScreenInputHandler);
	}

	public void HandleEvent(UGCScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(ugcScreenInputHandler);
	}

	public void HandleEvent(TextEntryScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(textEntryScreenInputHandler);
	}

	public void HandleEvent(TakePhotoScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(takePhotoScreenInputHandler);
	}

	public void HandleEvent(MainMenuUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(mainMenuScreenInputHandler);
	}

	/// <summary>
	/// Answer screen animation events go to the same child that takes that screen's user input.
	/// </summary>
	public void HandleEvent(ChooseAnswerScreenAnimationEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(chooseAnswerScreenInputHandler);
	}

	public void HandleEvent(PartyContinueScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(partyContinueScreenInputHandler);
	}

	public void HandleEvent(MimicPhotoScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(mimicPhotoScreenInputHandler);
	}

	public void HandleEvent(QuickDrawPhotoScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(quickDrawPhotoScreenInputHandler);
	}

	public void HandleEvent(PassPlayPassScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(passPlayBetweenDrawingScreenInputHandler);
	}

	public void HandleEvent(PassPlayFinishedDrawingScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(passPlayFinishedDrawingScreenInputHandler);
	}

	public void HandleEvent(PassPlayTakePhotoScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(passPlayTakePhotoScreenInputHandler);
	}

	public void HandleEvent(PartyUgcPickerScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(partyUgcPickerScreenInputHandler);
	}

	public void HandleEvent(ConfirmProfileScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(confirmProfileScreenInputHandler);
	}

	public void HandleEvent(ProfilePortraitPhotoScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(profilePortraitPhotoScreenInputHandler);
	}

	public void HandleEvent(ManualIpEntryScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(manualIpEntryScreenInputHandler);
	}

	public void HandleEvent(ChoosePS4ScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(choosePS4ScreenInputHandler);
	}

	public void HandleEvent(ConnectionHelpScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(connectionHelpScreenInputHandler);
	}

	public void HandleEvent(LegalInfoScreenUserInputEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(legalInfoScreenInputHandler);
	}

	/// <summary>
	/// Startup and initial intro events take the same handshake route as the user-input events
	/// above.
	/// </summary>
	public void HandleEvent(StartupScreenEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(startupScreenInputHandler);
	}

	public void HandleEvent(InitialIntroScreenEventArgs zE)
	{
		zE.PerformInputHandlerHandshake(initialIntroScreenInputHandler);
	}

	/// <summary>
	/// Returns true only when an activity is running and the incoming screen is not one that
	/// activity uses; with no activity it is false. A photo capture carries on into the mimic or
	/// quick draw photo screens and is stopped for any other, drawing carries on only into the
	/// drawing screen, and text entry only into the text entry screen. Every other activity type is
	/// never stopped here. Example: DRAWING running and GENERAL_HOLDING incoming gives true, so
	/// StopActivityRequest is sent; CAPTURE_PHOTO into MIMIC_PHOTO gives false.
	/// </summary>
	private bool ShouldStopActivityWhenEnteringScreen(eGuiScreenType zNewScreenType)
	{
		ActivityState activityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState;
		if (activityState == null)
		{
			return false;
		}
		switch (activityState.ActivityType)
		{
		case eActivityType.CAPTURE_PHOTO:
			return zNewScreenType != eGuiScreenType.MIMIC_PHOTO && zNewScreenType != eGuiScreenType.QUICK_DRAW_PHOTO;
		case eActivityType.DRAWING:
			return zNewScreenType != eGuiScreenType.DRAWING;
		case eActivityType.TEXT_ENTRY:
			return zNewScreenType != eGuiScreenType.TEXT_ENTRY;
		default:
			return false;
		}
	}
}

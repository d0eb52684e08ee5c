/*
 * Turns the party continue screen's button clicks and the start-game button's hold-and-fill events
 * into requests passed to SystemInterface.ProcessRequest. CONTINUE and START_GAME each send a
 * console connectivity action and then change screen. The first click on the start button starts a
 * looping "held" sound at the button's current fill proportion. Later fill-complete or release
 * events stop that sound. Proportion and transition updates from the button are forwarded
 * unchanged as requests.
 */
using UnityEngine;

public class PartyContinueScreenInputHandler : InputHandler
{
	public void HandleEvent(PartyContinueScreenGenericButtonClickedEventArgs zE)
	{
		// Any button type without a case here is ignored.
		switch (zE.Type)
		{
		case ePartyContinueScreenButtonType.CONTINUE:
			// CONTINUE sends its console action with eStartedConnection.NONE, then moves to the TV
			// holding screen with the small camera layout.
			SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.CONTINUE, DebugConsoleConnectionState.eStartedConnection.NONE));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.LOOK_AT_TV_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, LookAtTvHoldingScreenInitialConfiguration.WithSmallCamera, GuiChangeScreenRequest.eChangePriority.NORMAL));
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CONTINUE_BUTTON_SELECT, 0f, 0f));
			break;
		case ePartyContinueScreenButtonType.START_GAME:
			SystemInterface.ProcessRequest(new ConsoleConnectivityActionRequest(ConsoleConnectivityActionRequest.eType.START_GAME, DebugConsoleConnectionState.eStartedConnection.NONE));
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.GENERAL_HOLDING, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, null, GuiChangeScreenRequest.eChangePriority.NORMAL));
			break;
		// Starts the held sound that the FILL_COMPLETE and RELEASED_BUTTON cases of the
		// StartGameButtonGenericEvent handler later stop.
		case ePartyContinueScreenButtonType.START_GAME_BUTTON_FIRST_CLICK:
		{
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.START_BUTTON_CLICKED, 0f, 0f));
			PartyContinueScreenState partyContinueScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as PartyContinueScreenState;
			// The held sound starts from the fill already shown on the button, so a partly filled
			// button resumes its sound at that point.
			float fillProportion = partyContinueScreenState.StartButtonFillProportion;
			// SoundEvent.START_HELD_FADE_IN_DURATION is passed as the fade-in for the held sound.
			SystemInterface.ProcessRequest(new SoundPlayAtPropRequest(SoundEvent.eSoundEvent.START_BUTTON_HELD, fillProportion, SoundEvent.START_HELD_FADE_IN_DURATION));
			break;
		}
		}
	}

	public void HandleEvent(StartGameButtonGenericEvent zE)
	{
		switch (zE.Type)
		{
		// When the fill completes, the held sound is stopped with no fade before the "full" sound
		// plays.
		case StartGameButtonGenericEvent.eType.FILL_COMPLETE:
			SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.START_BUTTON_HELD, 0f));
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.START_BUTTON_FULL, 0f, 0f));
			break;
		case StartGameButtonGenericEvent.eType.RELEASED_BUTTON:
			SystemInterface.ProcessRequest(new SoundStopRequest(SoundEvent.eSoundEvent.START_BUTTON_HELD, 0f));
			break;
		case StartGameButtonGenericEvent.eType.UPDATE_PROPORTION:
		{
			// UPDATE_PROPORTION events carry their Proportion value on the
			// StartGameButtonUpdateProportionEvent subclass, so the base event is cast to reach
			// it.
			StartGameButtonUpdateProportionEvent startGameButtonUpdateProportionEvent = zE as StartGameButtonUpdateProportionEvent;
			SystemInterface.ProcessRequest(new StartGameButtonUpdateProportionRequest(startGameButtonUpdateProportionEvent.Proportion));
			break;
		}
		}
	}

	public void HandleEvent(StartGameButtonUpdateTransitionEventArgs zE)
	{
		SystemInterface.ProcessRequest(new StartGameButtonUpdateTransitionRequest(zE.IsButtonHeld));
	}

	public void HandleEvent(StartGameButtonResetTransitionTimeEventArgs zE)
	{
		SystemInterface.ProcessRequest(new StartGameButtonResetTransitionTimeRequest());
	}
}

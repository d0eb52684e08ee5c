/*
 * Handles the buttons on the screen shown after a pass-and-play drawing is finished: share,
 * finish, start a new game and learn more. Starting a new game first checks how many complete
 * drawings exist. At or over the drawing limit it shows a dismissable popup instead of restarting.
 */
using UnityEngine;

public class PassPlayFinishedDrawingScreenInputHandler : InputHandler
{
	public void HandleEvent(PassPlayFinishedDrawingScreenShareCreationEventArgs zE)
	{
		// The button's screen rectangle travels with the share request.
		SystemInterface.ProcessRequest(new SharePassPlayCreationRequest(zE.ButtonScreenRect));
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CHALLENGE_DONE_CONTAINER_BUTTON_CLICKED, 0f, 0f));
	}

	public void HandleEvent(PassPlayFinishedDrawingScreenFinishedGameEventArgs zE)
	{
		SystemInterface.ProcessRequest(new PassPlayFinishedDrawingScreenFinishGameRequest());
		SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.GENERIC_BUTTON_CLICKED, 0f, 0f));
	}

	public void HandleEvent(PassPlayFinishedDrawingScreenStartNewGameEventArgs zE)
	{
		if (!FailedPassPlayDueToUgcLimit())
		{
			SystemInterface.ProcessRequest(new PassPlayFinishedDrawingScreenRestartGameRequest());
			SystemInterface.ProcessRequest(new SoundPlayRequest(SoundEvent.eSoundEvent.CHALLENGE_DONE_CONTAINER_BUTTON_CLICKED, 0f, 0f));
		}
	}

	public void HandleEvent(PassPlayFinishedDrawingScreenLearnMoreEventArgs zE)
	{
		// The URL is the localised text for "LearnMoreURL" and is opened without an emptiness
		// check.
		string url = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("LearnMoreURL");
		Application.OpenURL(url);
	}

	/// <summary>
	/// Returns true, and opens the limit popup, when complete drawings have reached
	/// UgcDrawingLimit; e.g. with a limit of 5 and 5 complete drawings, 5 &gt;= 5 blocks the
	/// restart.
	/// </summary>
	private bool FailedPassPlayDueToUgcLimit()
	{
		int numCompleteCreationsOfType = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetNumCompleteCreationsOfType(eUgcChallengeType.DRAWING);
		if (numCompleteCreationsOfType >= SingletonMonoBehaviour<StateManager>.Instance.UgcDrawingLimit)
		{
			UnaryPopupOverlayInitialConfiguration initialConfiguration = UnaryPopupOverlayInitialConfiguration.BuildDismissPopupConfig("UGCLimitReachedDrawingMessage", "UGCLimitReachedPopupButtonLabel", eUnaryPopupIntent.UGC_LIMIT);
			SystemInterface.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.UNARY_POPUP, initialConfiguration));
			return true;
		}
		return false;
	}
}

/// <summary>
/// Handles the end of a social share. The GUI blocking process registered as "UgcSocialShare" is
/// cleared whatever the outcome. On success while a UGC challenge screen is current, that challenge
/// is marked completed, its shelved creation is verified, and the user moves to the create hub for
/// the challenge's type with the create-hub tutorial active.
/// </summary>
public class SocialShareInputHandler : InputHandler
{
	public void HandleEvent(SocialShareCompletedEventArgs zE)
	{
		// The blocking process is cleared before the result is examined, so SUCCESS, UNKNOWN,
		// ABORT and any unrecognised result all release the GUI.
		SystemInterface.ProcessRequest(new ClearGuiBlockingAsyncProcessRequest("UgcSocialShare"));
		DebugSocialShareLockdown.EnsureLocked(); // debugging lock-down
		switch (zE.Result)
		{
			case SocialSharePlugin.eCompletionResult.SUCCESS:
				HandleSocialShareSuccess();
				break;
			case SocialSharePlugin.eCompletionResult.UNKNOWN:
				//Do Nothing. This happens currently in normal social sharing
				break;
			case SocialSharePlugin.eCompletionResult.ABORT:
				//Do Nothing
				break;
			default:
				// Results outside the three listed values are only logged, with no further
				// request.
				zE.Result.LogUnhandledError();
				break;
		}
	}

	private void HandleSocialShareSuccess()
	{
		// A success that arrives while any other screen is current does nothing further.
		GuiScreenState screenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen;
		if(screenState is UGCChallengeScreenState)
		{
			UGCChallengeScreenState ugcScreen = screenState as UGCChallengeScreenState;
			SystemInterface.ProcessRequest(new UGCChallengeScreenSetCompletedRequest(ugcScreen.ChallengeType));
			SystemInterface.ProcessRequest(new UgcVerifyShelvedCreationRequest(ugcScreen.ChallengeType));

			// The drawing hub is the default. An unrecognised challenge type is logged and still
			// leads to the drawing create hub.
			UgcCreateHubScreenInitialConfiguration initialConfig = UgcCreateHubScreenInitialConfiguration.DrawingCreateHub;
			switch (ugcScreen.ChallengeType)
			{
				case eUgcChallengeType.DRAWING:
					initialConfig = UgcCreateHubScreenInitialConfiguration.DrawingCreateHub;
					break;
				case eUgcChallengeType.WRITING:
					initialConfig = UgcCreateHubScreenInitialConfiguration.WritingCreateHub;
					break;
				default:
					ugcScreen.ChallengeType.LogUnhandledError();
					break;
			}
			UgcCreateHubScreenInitialConfiguration config = UgcCreateHubScreenInitialConfiguration.Clone(initialConfig);
			SystemInterface.ProcessRequest(new GuiChangeScreenRequest(eGuiScreenType.UGC_CREATE_HUB, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, config, GuiChangeScreenRequest.eChangePriority.NORMAL));
			// The tutorial switches to CREATE_HUB after the screen change request is issued.
			SystemInterface.ProcessRequest(new ChangeActiveTutorialTypeRequest(eTutorialType.CREATE_HUB));
		}
	}
}

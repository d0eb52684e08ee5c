/*
 * Turns a screen type plus an optional initial configuration into a fresh screen state. Each case
 * casts the configuration with as to the type its screen expects, so a missing or mismatched
 * configuration becomes null. Cases differ in what they do then: some fall back to a preset or
 * empty text, some ignore configuration entirely, some pass the possibly-null cast on, and some
 * read a property from it directly. NAME_ENTRY and CARD_ENTRY also pull player data from the
 * StateManager singleton, and screen types without a case yield null.
 */
using System;

public static class GuiScreenStateFactory
{
	/// <summary>
	/// A one-argument call binds here rather than to the overload with an optional parameter,
	/// because C# prefers the candidate that needs no defaults; it forwards with a null
	/// configuration.
	/// </summary>
	public static GuiScreenState Build(eGuiScreenType zScreenType)
	{
		return GuiScreenStateFactory.Build(zScreenType, null);
	}

	public static GuiScreenState Build(eGuiScreenType zScreenType, GuiScreenInitialConfiguration zInitialConfiguration = null)
	{
		switch (zScreenType)
		{
		// Cases like this one take no configuration, so anything passed in is ignored.
		case eGuiScreenType.INITIAL:
			return new InitialScreenState();
		case eGuiScreenType.JOINED_GAME:
			return new JoinedGameScreenState();
		// Needs a UgcCreateHubScreenInitialConfiguration, because ChallengeType is read straight
		// from the cast result.
		case eGuiScreenType.UGC_CREATE_HUB:
		{
			UgcCreateHubScreenInitialConfiguration ugcCreateHubScreenInitialConfiguration = zInitialConfiguration as UgcCreateHubScreenInitialConfiguration;
			return new UgcCreateHubScreenState(ugcCreateHubScreenInitialConfiguration.ChallengeType);
		}
		case eGuiScreenType.NAME_ENTRY:
		{
			// The local player name is read before the configuration is checked and is handed to
			// the state on both paths.
			string localPlayerName = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerName;
			NameEntryScreenInitialConfiguration nameEntryScreenInitialConfiguration = zInitialConfiguration as NameEntryScreenInitialConfiguration;
			if (nameEntryScreenInitialConfiguration != null)
			{
				return new NameEntryScreenState(nameEntryScreenInitialConfiguration, localPlayerName);
			}
			return new NameEntryScreenState(localPlayerName);
		}
		case eGuiScreenType.CARD_ENTRY:
		{
			// The card id starts as the debug helper's old id and is replaced by the local
			// player's CardId when GetLocalPlayer returns a player; if it returns null, the old id
			// stays.
			PlayerDetailState localPlayer = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
			string text = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.GetOldCardId();
			if (localPlayer != null)
			{
				text = localPlayer.CardId;
			}
			CardEntryScreenInitialConfiguration cardEntryScreenInitialConfiguration = zInitialConfiguration as CardEntryScreenInitialConfiguration;
			if (cardEntryScreenInitialConfiguration != null)
			{
				return new CardEntryScreenState(cardEntryScreenInitialConfiguration, text);
			}
			return new CardEntryScreenState(text);
		}
		case eGuiScreenType.TAKE_PHOTO:
		{
			// The cast result, null for a missing or wrong configuration, goes straight to the
			// constructor; QUICK_DRAW_PHOTO, QUICK_DRAW_HOLDING, TEXT_ENTRY, JOKER_EARNED,
			// PASS_PLAY_PASS, PASS_PLAY_TAKE_PHOTO and PROFILE_PORTRAIT_PHOTO work the same way.
			TakePhotoScreenInitialConfiguration takePhotoScreenInitialConfiguration = zInitialConfiguration as TakePhotoScreenInitialConfiguration;
			return new TakePhotoScreenState(takePhotoScreenInitialConfiguration);
		}
		// Built without configuration even if one is passed.
		case eGuiScreenType.CHOOSE_PLAYER_ANSWER:
			return new ChoosePlayerAnswerScreenState();
		case eGuiScreenType.DRAWING:
		{
			DrawingScreenInitialConfiguration drawingScreenInitialConfiguration = zInitialConfiguration as DrawingScreenInitialConfiguration;
			if (drawingScreenInitialConfiguration != null)
			{
				return new DrawingScreenState(drawingScreenInitialConfiguration);
			}
			// Without a drawing configuration the screen opens as the top-drawer party drawing
			// with nothing in the navigation area; the state copies the preset's values rather
			// than keeping the shared object.
			return new DrawingScreenState(DrawingScreenInitialConfiguration.PartyGameTopDrawerDrawing);
		}
		case eGuiScreenType.MIMIC_PHOTO:
			return new MimicPhotoScreenState();
		case eGuiScreenType.QUICK_DRAW_PHOTO:
		{
			QuickDrawPhotoScreenInitialConfiguration quickDrawPhotoScreenInitialConfiguration = zInitialConfiguration as QuickDrawPhotoScreenInitialConfiguration;
			return new QuickDrawPhotoScreenState(quickDrawPhotoScreenInitialConfiguration);
		}
		case eGuiScreenType.WAIT:
		{
			WaitScreenInitialConfiguration waitScreenInitialConfiguration = zInitialConfiguration as WaitScreenInitialConfiguration;
			if (waitScreenInitialConfiguration != null)
			{
				return new WaitScreenState(waitScreenInitialConfiguration);
			}
			// Falls back to the shared Blank preset.
			return new WaitScreenState(WaitScreenInitialConfiguration.Blank);
		}
		case eGuiScreenType.GENERAL_HOLDING:
		{
			// LookAtTv, OtherPhoto and OtherUgc configurations derive from
			// HoldingScreenInitialConfiguration, so any of them also passes this cast and supplies
			// its CustomText and string-id flag.
			HoldingScreenInitialConfiguration holdingScreenInitialConfiguration = zInitialConfiguration as HoldingScreenInitialConfiguration;
			if (holdingScreenInitialConfiguration != null)
			{
				return new GeneralHoldingScreenState(holdingScreenInitialConfiguration.CustomText, holdingScreenInitialConfiguration.CustomTextIsStringId);
			}
			// No configuration gives a null message, not an empty one.
			return new GeneralHoldingScreenState(null, false);
		}
		case eGuiScreenType.OTHER_PHOTO_HOLDING:
		{
			OtherPhotoHoldingScreenInitialConfiguration otherPhotoHoldingScreenInitialConfiguration = zInitialConfiguration as OtherPhotoHoldingScreenInitialConfiguration;
			if (otherPhotoHoldingScreenInitialConfiguration != null)
			{
				// The configuration's CustomText becomes the state's player name; without a
				// configuration the name is empty. OTHER_UGC_HOLDING follows the same pattern.
				return new OtherPhotoHoldingScreenState(otherPhotoHoldingScreenInitialConfiguration.CustomText);
			}
			return new OtherPhotoHoldingScreenState(string.Empty);
		}
		case eGuiScreenType.OTHER_UGC_HOLDING:
		{
			OtherUgcHoldingScreenInitialConfiguration otherUgcHoldingScreenInitialConfiguration = zInitialConfiguration as OtherUgcHoldingScreenInitialConfiguration;
			if (otherUgcHoldingScreenInitialConfiguration != null)
			{
				return new OtherUgcHoldingScreenState(otherUgcHoldingScreenInitialConfiguration.CustomText);
			}
			return new OtherUgcHoldingScreenState(string.Empty);
		}
		// Takes no configuration even though a look-at-TV configuration type exists; anything
		// passed is ignored.
		case eGuiScreenType.LOOK_AT_TV_HOLDING:
			return new LookAtTvHoldingScreenState();
		case eGuiScreenType.QUICK_DRAW_HOLDING:
		{
			QuickDrawHoldingScreenInitialConfiguration quickDrawHoldingScreenInitialConfiguration = zInitialConfiguration as QuickDrawHoldingScreenInitialConfiguration;
			return new QuickDrawHoldingScreenState(quickDrawHoldingScreenInitialConfiguration);
		}
		case eGuiScreenType.PARTY_CONTINUE:
		{
			// Requires a PartyContinueScreenInitialConfiguration because ScreenMode is read from
			// the cast result; UGC_CHALLENGE reads Type and MANUAL_IP_ENTRY reads CurrentIp the
			// same way.
			PartyContinueScreenInitialConfiguration partyContinueScreenInitialConfiguration = zInitialConfiguration as PartyContinueScreenInitialConfiguration;
			return new PartyContinueScreenState(partyContinueScreenInitialConfiguration.ScreenMode);
		}
		case eGuiScreenType.UGC_CHALLENGE:
		{
			UGCChallengeScreenInitialConfiguration ugcchallengeScreenInitialConfiguration = zInitialConfiguration as UGCChallengeScreenInitialConfiguration;
			return new UGCChallengeScreenState(ugcchallengeScreenInitialConfiguration.Type);
		}
		case eGuiScreenType.TEXT_ENTRY:
		{
			TextEntryScreenInitialConfiguration textEntryScreenInitialConfiguration = zInitialConfiguration as TextEntryScreenInitialConfiguration;
			return new TextEntryScreenState(textEntryScreenInitialConfiguration);
		}
		case eGuiScreenType.DEBUG_SERVER_SETUP:
			return new DebugServerSetupState();
		case eGuiScreenType.CAMERA_FX_PROTOTYPE:
			// Passes its own screen type to a general prototype state class.
			return new PrototypeScreenState(eGuiScreenType.CAMERA_FX_PROTOTYPE);
		case eGuiScreenType.JOKER_EARNED:
		{
			JokerEarnedScreenInitialConfiguration jokerEarnedScreenInitialConfiguration = zInitialConfiguration as JokerEarnedScreenInitialConfiguration;
			return new JokerEarnedScreenState(jokerEarnedScreenInitialConfiguration);
		}
		case eGuiScreenType.CONFIRM_PROFILE:
			return new ConfirmProfileScreenState();
		case eGuiScreenType.PARTY_UGC_PICKER:
			return new PartyUgcPickerScreenState();
		case eGuiScreenType.FLICK_TEST:
			return new FlickTestScreenState();
		case eGuiScreenType.PASS_PLAY_PASS:
		{
			PassPlayPassScreenInitialConfiguration passPlayPassScreenInitialConfiguration = zInitialConfiguration as PassPlayPassScreenInitialConfiguration;
			return new PassPlayPassScreenState(passPlayPassScreenInitialConfiguration);
		}
		case eGuiScreenType.PASS_PLAY_FINISHED_DRAWING:
			return new PassPlayFinishedDrawingScreenState();
		case eGuiScreenType.PASS_PLAY_TAKE_PHOTO:
		{
			PassPlayTakePhotoScreenInitialConfiguration passPlayTakePhotoScreenInitialConfiguration = zInitialConfiguration as PassPlayTakePhotoScreenInitialConfiguration;
			return new PassPlayTakePhotoScreenState(passPlayTakePhotoScreenInitialConfiguration);
		}
		case eGuiScreenType.PROFILE_PORTRAIT_PHOTO:
		{
			ProfilePortraitPhotoScreenInitialConfiguration profilePortraitPhotoScreenInitialConfiguration = zInitialConfiguration as ProfilePortraitPhotoScreenInitialConfiguration;
			return new ProfilePortraitPhotoScreenState(profilePortraitPhotoScreenInitialConfiguration);
		}
		case eGuiScreenType.CONNECTION_HELP:
			return new ConnectionHelpScreenState();
		case eGuiScreenType.MANUAL_IP_ENTRY:
		{
			ManualIpEntryScreenInitialConfiguration manualIpEntryScreenInitialConfiguration = zInitialConfiguration as ManualIpEntryScreenInitialConfiguration;
			return new ManualIpEntryScreenState(manualIpEntryScreenInitialConfiguration.CurrentIp);
		}
		case eGuiScreenType.CHOOSE_PS4:
		{
			// ChoosePS4ScreenState reads Filter in its constructor, so this case needs a
			// ChoosePS4ScreenInitialConfiguration such as ShowAll.
			ChoosePS4ScreenInitialConfiguration choosePS4ScreenInitialConfiguration = zInitialConfiguration as ChoosePS4ScreenInitialConfiguration;
			return new ChoosePS4ScreenState(choosePS4ScreenInitialConfiguration);
		}
		case eGuiScreenType.MARKETING:
			return new MarketingScreenState();
		case eGuiScreenType.LEGAL_INFO:
			return new LegalInfoScreenState();
		case eGuiScreenType.STARTUP:
			return new StartupScreenState();
		case eGuiScreenType.INITIAL_INTRO:
			return new InitialIntroScreenState();
		case eGuiScreenType.WIFI_DIRECT:
			return new WifiDirectScreenState();
		// Unlisted screen types produce null, so callers must handle a null state.
		default:
			return null;
		}
	}
}

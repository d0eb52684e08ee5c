/*
 * Screen view for confirming the player's profile. It fills a flickable profile card with the
 * local player's name and images and drives the UGC attach area. It also raises flick tutorial
 * start and stop events based on card movement and open overlays. When the profile-flow outro
 * transition ends, it triggers the event that sends the profile to the server, and its last
 * refresh clears the card images.
 */
using UnityEngine;

public class ConfirmProfileScreenView : GuiTransitioningScreenView<ConfirmProfileScreenState>
{
	[SerializeField]
	private FlickablePlayerProfileCardView flickableProfileCard; 
	
	[SerializeField]
	private ConfirmProfileScreenUgcAttachAreaViewTabMo ugcAttachArea;

	
	public override eGuiScreenType ScreenType
	{
		get { return eGuiScreenType.CONFIRM_PROFILE; }
	}

	public override bool Uses3DCamera { get { return true; } }

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		PopulatePlayerData();
		// The flick widget's state and position are reset each time the screen is prepared, so the
		// card starts at its original position.
		flickableProfileCard.FlickConfirmView.Reset();
		flickableProfileCard.FlickConfirmView.ResetToOriginalPosition();
		ugcAttachArea.Value.BeforeFirstRefresh();
	}

	protected override void OnTransitionSequenceEnded(ConfirmProfileScreenState zState)
	{
		// A profile send happens only after a finished transition out of type
		// CONFIRM_PROFILE_OUTRO_PROFILE_FLOW; other transitions just end through the base class.
		if (zState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT)
		{
			if (zState.ConstructionInfo.transitionType == eGuiScreenTransitionType.CONFIRM_PROFILE_OUTRO_PROFILE_FLOW) 
			{
				inputEvent.Trigger(new PartyGameProfileSendToServerArgs());
			}
		}
	
		base.OnTransitionSequenceEnded(zState);
	}
	
	public override void RefreshView(ConfirmProfileScreenState zScreenState)
	{
		// Flick hints are evaluated only while no transition is running.
		if (!zScreenState.IsMidTransition)
		{
			RefreshFlickHint();
		}

		flickableProfileCard.RefreshView();
		ugcAttachArea.Value.RefreshView(zScreenState);

		
		base.RefreshView(zScreenState);
	}

	public override void LastRefresh()
	{
		base.LastRefresh();
		flickableProfileCard.ClearPlayerImages();
	}

	private void PopulatePlayerData()
	{
		// Reads the local player from the current party game state. The card image comes from the
		// card texture provider by card id, and the background uses the player's portrait texture.
		PlayerDetailsState playerDetails = StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState; 
		PlayerDetailState localPlayer = playerDetails.GetLocalPlayer();
		
		string playerName = localPlayer.Name;
		string cardId = localPlayer.CardId;
		Texture playerImageOnCard = CardTextureProvider.Instance.GetTexture(cardId);
		Texture2D playerImageForBackground = localPlayer.PlayerPortrait.Texture.Texture2D;

		flickableProfileCard.SetPlayerName( playerName ); 
		flickableProfileCard.SetPlayerImages( playerImageOnCard, playerImageForBackground );
	}

	private void RefreshFlickHint()
	{
		bool flickWidgetIsMoving = flickableProfileCard.FlickConfirmView.IsMoving();
		bool flickIsVisible = StateManager.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.SLIDE_TO_CONFIRM); 
		bool popupIsVisible = StateManager.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.BINARY_POPUP);

		// Example: a moving card with the slide overlay open starts the hint, and no movement, no
		// popup and no slide overlay stops it. Any other mix, such as an open popup with the slide
		// overlay closed, triggers neither event.
		bool shouldStartFlick = (flickWidgetIsMoving || popupIsVisible) && flickIsVisible == true;
		bool shouldStopFlick = !flickWidgetIsMoving && !popupIsVisible && !flickIsVisible;
			
		if (shouldStartFlick)
		{
			FlickStartedEventArgs flickStartedEvent = new FlickStartedEventArgs();
			inputEvent.Trigger(flickStartedEvent);
		}
		else if (shouldStopFlick)
		{
			FlickTutorialConstruction flickStoppedEventArgsConstruction = FlickTutorialConstruction.BuildFromTargetWidget( flickableProfileCard.FlickConfirmView.TargetWidget );
			flickStoppedEventArgsConstruction.type = eFlickTutorialBackgroundType.CARD;
			
			FlickStoppedEventArgs flickStoppedEvent = new FlickStoppedEventArgs( flickStoppedEventArgsConstruction );
			inputEvent.Trigger(flickStoppedEvent);
		}
	}
}

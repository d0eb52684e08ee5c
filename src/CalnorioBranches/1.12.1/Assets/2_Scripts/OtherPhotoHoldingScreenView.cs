/*
 * Holding screen shown while another player takes a photo. The message is a fixed string id with
 * the player's name in slot 0. The instructions and dividing sprite are shown only when not in an
 * online party game.
 */
using UnityEngine;

public class OtherPhotoHoldingScreenView : GuiTransitioningScreenView<OtherPhotoHoldingScreenState>
{
	[SerializeField]
	private SlottedDynamicLocalisedLabelTabMo messageLabel;
	[SerializeField]
	private GameObjectTabMo instructionOwner;
	[SerializeField]
	private GameObjectTabMo dividingSprite;
	public override eGuiScreenType ScreenType => eGuiScreenType.OTHER_PHOTO_HOLDING;
	public override void RefreshView(OtherPhotoHoldingScreenState zScreenState)
	{
		messageLabel.Value.SetText("OtherPersonTakingPhotoMessage");
		messageLabel.Value.SetSlotContent(0, zScreenState.PlayerName);
		bool isInOnlinePartyGame = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInOnlinePartyGame();
		bool showInstructions = !isInOnlinePartyGame;
		instructionOwner.Value.EnsureActive(showInstructions);
		dividingSprite.Value.EnsureActive(showInstructions);
		base.RefreshView(zScreenState);
	}
}

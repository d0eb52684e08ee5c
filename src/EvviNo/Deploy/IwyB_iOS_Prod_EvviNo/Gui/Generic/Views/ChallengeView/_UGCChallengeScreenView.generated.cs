/*
 * Shows the shelved creation that matches the screen's challenge type, activating either the
 * drawing or the writing view and deactivating the other. When a shelved creation of that type
 * exists, the matching info area is pointed at its challenge id. BeforeFirstRefresh puts the
 * drawing view back to its default image, and PrepareForDeviceType attaches the confirm button's
 * click listener.
 */
using System;
using UnityEngine;


public class UGCChallengeScreenView : GuiTransitioningScreenView<UGCChallengeScreenState>
{
	[SerializeField] private UgcChallengeInfoViewTabMo drawingInfoArea;
	[SerializeField] private UgcChallengeInfoViewTabMo writingInfoArea;
	[SerializeField] private UgcShelvedDrawingCreationView drawingCreationView;
	[SerializeField] private UgcShelvedWritingCreationView writingCreationView;
	[SerializeField] private GuiSimpleButtonViewTabMo confirmButton;

	public override eGuiScreenType ScreenType
	{
		get { return eGuiScreenType.UGC_CHALLENGE; }
	}

	public override void PrepareForDeviceType(eDeviceType zDeviceType)
	{
		base.PrepareForDeviceType(zDeviceType);
		// Attached on each PrepareForDeviceType call, through the button reached via Value.
		confirmButton.Value.ButtonClickedEvent.RegisterListener(new Action(HandleConfirmClicked));
	}

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		drawingCreationView.BeforeFirstRefresh();
	}

	public override void RefreshView(UGCChallengeScreenState zScreenState)
	{
		// Shelved creations are read again on every refresh, so the views follow changes without
		// being told.
		UgcShelvedCreationStateContainer shelvedCreations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations;
		switch (zScreenState.ChallengeType)
		{
			case eUgcChallengeType.DRAWING:
				GarvelinGameObjectExtensions.EnsureActive(drawingCreationView.gameObject, true);
				GarvelinGameObjectExtensions.EnsureActive(writingCreationView.gameObject, false);
				if (shelvedCreations.HasAShelvedDrawingCreation)
				{
					drawingInfoArea.Value.RefreshView(shelvedCreations.ShelvedDrawingCreation.ChallengeId);
				}
				drawingCreationView.RefreshView();
				break;
			case eUgcChallengeType.WRITING:
				GarvelinGameObjectExtensions.EnsureActive(writingCreationView.gameObject, true);
				GarvelinGameObjectExtensions.EnsureActive(drawingCreationView.gameObject, false);
				if (shelvedCreations.HasAShelvedWritingCreation)
				{
					writingInfoArea.Value.RefreshView(shelvedCreations.ShelvedWritingCreation.ChallengeId);
				}
				writingCreationView.RefreshView();
				break;
			// An unknown challenge type is logged, and both views keep their previous active
			// state.
			default:
				EnumExtensions.LogUnhandledError(zScreenState.ChallengeType);
				break;
		}
		base.RefreshView(zScreenState);
	}

	private void HandleConfirmClicked()
	{
	}
}

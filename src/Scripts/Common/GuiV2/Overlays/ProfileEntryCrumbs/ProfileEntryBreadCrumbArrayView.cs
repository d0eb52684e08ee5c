/*
 * Shows four profile-creation breadcrumbs (card, photo, name, confirm) while the party game is in
 * profile creation, and hides the container in any other game state. RefreshView builds each
 * stage's state in two passes. The first pass uses the stored profile-creation progress to mark
 * stages complete. The second pass uses the screen being shown to overwrite stages with ACTIVE or
 * LEFT_OF_ACTIVE. The result goes to each stage view. Example: progress SET_PHOTO on NAME_ENTRY
 * gives card and photo LEFT_OF_ACTIVE, name ACTIVE and confirm INACTIVE_INCOMPLETE.
 */
using UnityEngine;

/// <summary>
/// Container for the profile entry bread crumbs.
/// </summary>
public class ProfileEntryBreadCrumbArrayView : MonoBehaviour {
	#region Editor Variables
	[SerializeField]
	private ProfileEntryBreadCrumbStageView cardCrumb;
	[SerializeField]
	private ProfileEntryBreadCrumbStageView photoCrumb;
	[SerializeField]
	private ProfileEntryBreadCrumbStageView nameCrumb;
	[SerializeField]
	private ProfileEntryBreadCrumbStageView confirmCrumb;
	#endregion

	#region Public Methods
	public void RefreshView(eGuiScreenType zScreen) {
		// Leaves the whole crumb container inactive outside GAME_START_PROFILE_CREATION, so no
		// stage view is refreshed there.
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.GameState != PartyGameState.ePartyGameState.GAME_START_PROFILE_CREATION) {
			gameObject.SetActive(false);
			return;
		}

		gameObject.SetActive(true);

		TransitioningGuiScreenState transitioningState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
		if (transitioningState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT) {
			return; // Since screens are swapped as soon as transitioning out starts, we get the new state, which skips crumbs as it moves on to the game starting etc. We explicitly want to only update the crumb states to present.
		}

		// Every stage starts INACTIVE_INCOMPLETE, so progress values and screens not handled below
		// leave stages in that state.
		ProfileEntryBreadCrumbStageView.eState nameState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_INCOMPLETE;
		ProfileEntryBreadCrumbStageView.eState cardState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_INCOMPLETE;
		ProfileEntryBreadCrumbStageView.eState photoState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_INCOMPLETE;
		ProfileEntryBreadCrumbStageView.eState confirmState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_INCOMPLETE;

		// Progress pass: SET_CARD completes card only, SET_PHOTO adds photo, SET_NAME adds name,
		// and COMPLETE marks all four complete.
		switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ProfileCreationState) {
			case PartyGameState.ePartyGameProfileCreationState.COMPLETE:
				nameState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				cardState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				photoState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				confirmState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				break;
			case PartyGameState.ePartyGameProfileCreationState.SET_NAME:
				nameState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				cardState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				photoState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				break;
			case PartyGameState.ePartyGameProfileCreationState.SET_PHOTO:
				cardState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				photoState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				break;
			case PartyGameState.ePartyGameProfileCreationState.SET_CARD:
				cardState = ProfileEntryBreadCrumbStageView.eState.INACTIVE_COMPLETE;
				break;
			default:
				break;
		}

		// Screen pass runs second, so its values replace the progress values. The screen's stage
		// becomes ACTIVE and the stages before it, in card, photo, name, confirm order, become
		// LEFT_OF_ACTIVE whatever their progress. PARTY_UGC_PICKER lights the confirm stage the
		// same way CONFIRM_PROFILE does.
		switch (zScreen) {
			case eGuiScreenType.CONFIRM_PROFILE:
			case eGuiScreenType.PARTY_UGC_PICKER:
				confirmState = ProfileEntryBreadCrumbStageView.eState.ACTIVE;
				nameState = ProfileEntryBreadCrumbStageView.eState.LEFT_OF_ACTIVE;
				photoState = ProfileEntryBreadCrumbStageView.eState.LEFT_OF_ACTIVE;
				cardState = ProfileEntryBreadCrumbStageView.eState.LEFT_OF_ACTIVE;
				break;
			case eGuiScreenType.NAME_ENTRY:
				nameState = ProfileEntryBreadCrumbStageView.eState.ACTIVE;
				photoState = ProfileEntryBreadCrumbStageView.eState.LEFT_OF_ACTIVE;
				cardState = ProfileEntryBreadCrumbStageView.eState.LEFT_OF_ACTIVE;
				break;
			case eGuiScreenType.PROFILE_PORTRAIT_PHOTO:
				photoState = ProfileEntryBreadCrumbStageView.eState.ACTIVE;
				cardState = ProfileEntryBreadCrumbStageView.eState.LEFT_OF_ACTIVE;
				break;
			case eGuiScreenType.CARD_ENTRY:
				cardState = ProfileEntryBreadCrumbStageView.eState.ACTIVE;
				break;
			default:
				break;
		}

		RefreshView(nameState, cardState, photoState, confirmState);
	}

	/// <summary>
	/// Pushes one state to each serialized stage view; the four calls are independent, so their
	/// order does not matter.
	/// </summary>
	private void RefreshView(ProfileEntryBreadCrumbStageView.eState zNameState, ProfileEntryBreadCrumbStageView.eState zCardState, ProfileEntryBreadCrumbStageView.eState zPhotoState, ProfileEntryBreadCrumbStageView.eState zConfirmState) {
		nameCrumb.RefreshView(zNameState);
		photoCrumb.RefreshView(zPhotoState);
		cardCrumb.RefreshView(zCardState);
		confirmCrumb.RefreshView(zConfirmState);
	}
	#endregion
}

/*
 * Drives the UGC attach area of the confirm profile screen. It chooses which of two sliding
 * control panels to show, based on whether the player has any completed creations and whether one
 * is attached in the party game. It sets the remove button's label for the attached creation's
 * challenge type and shows the new-creation markers. BeforeFirstRefresh must run first: it hides
 * both panels without animation and reads the new-creation flag that later refreshes reuse.
 */
using System.Collections.ObjectModel;
using UnityEngine;

public class ConfirmProfileScreenUgcAttachAreaView : MonoBehaviour
{
	[SerializeField]
	private SlidingPanelView controlsWhenCreationAttached;

	[SerializeField]
	private SlidingPanelView controlsWhenNothingAttached;

	[SerializeField]
	private GameObject[] newCreationsVisuals;

	[SerializeField]
	private ScreenWidthResponseView ticketScreenResponseView;

	[SerializeField]
	private DynamicLocalisedLabel removeAttachmentButtonLabel;

	/// <summary>
	/// Set only in BeforeFirstRefresh, so creations that become new while the screen is open are
	/// not reflected until it is prepared again.
	/// </summary>
	private bool playerHasNewCreations;
	
	public void BeforeFirstRefresh()
	{
		EnsureNoControlsShowing(zInitialiseTransitions: true);
		playerHasNewCreations = UgcHelper.CheckIfPlayerHasAnyNewCreations(StateManager.Instance.UGCState);
	}
	
	public void RefreshView(ConfirmProfileScreenState zScreenState)
	{		
		RefreshControlVisibility();
		RefreshNewCreationsVisuals();

		ticketScreenResponseView.RefreshView();
	}

	private void RefreshControlVisibility(bool zForceInitialise = false)
	{
		// With no completed creations neither panel shows, whatever the attachment state.
		if (CheckIfPlayerHasUgcCreations())
		{
			bool isUgcAttached = CheckIfUgcIsAttached();
			EnsureOneControlShowing(isUgcAttached, zForceInitialise: zForceInitialise );

			// The remove label is refreshed only while a creation is attached, because it reads
			// the selected creation.
			if (isUgcAttached)
			{
				RefreshRemoveButtonLabel();
			}
		}
		else
		{
			EnsureNoControlsShowing(zInitialiseTransitions: zForceInitialise); 
		}
	}
	
	private void RefreshNewCreationsVisuals()
	{
		for (int i = 0, length = newCreationsVisuals.Length; i < length; i++) 
		{
			GameObject visual = newCreationsVisuals[i]; 
			visual.EnsureActive(playerHasNewCreations); 
		}
	}

	private void EnsureOneControlShowing(bool zIsUgcAttached, bool zForceInitialise = false)
	{
		//  force initialise means start the controls showing / not showing as set, but don't animate
		if (zForceInitialise)
		{
			controlsWhenCreationAttached.RefreshView(zIsUgcAttached, zForceTransitionInitialise: true);
			controlsWhenNothingAttached.RefreshView(!zIsUgcAttached, zForceTransitionInitialise: true);
		}
		else
		{
			//  in each case the panel should not show if the other panel is still transitioning out 
			controlsWhenCreationAttached.RefreshView(zIsUgcAttached && controlsWhenNothingAttached.IsOut, zForceTransitionInitialise: false);
			// Example: when the state switches from nothing attached to attached, this panel gets
			// false and starts sliding out at once. Meanwhile the attached panel gets false until
			// this one reports IsOut, so the two never show together.
			controlsWhenNothingAttached.RefreshView(!zIsUgcAttached && controlsWhenCreationAttached.IsOut, zForceTransitionInitialise: false);
		}
	}

	private void EnsureNoControlsShowing(bool zInitialiseTransitions = false)
	{
		controlsWhenCreationAttached.RefreshView(false, zForceTransitionInitialise: zInitialiseTransitions);
		controlsWhenNothingAttached.RefreshView(false, zForceTransitionInitialise: zInitialiseTransitions);
	}

	private void RefreshRemoveButtonLabel()
	{
		PartyGameState partyGameState = StateManager.Instance.AppState.PartyGameState; 
		if (partyGameState.IsInPartyGame())
		{
			UgcCompleteCreationState selectedCreationState = StateManager.Instance.UGCState.GetCompleteCreation(partyGameState.SelectedUGCId);
		
			// Any challenge type other than DRAWING, including WRITING, uses the writing label
			// key.
			switch (selectedCreationState.ChallengeType)
			{
				case eUgcChallengeType.DRAWING:
					removeAttachmentButtonLabel.SetText("RemoveAttachedCreationButtonLabel_Drawing"); 
					break; 
				case eUgcChallengeType.WRITING:
				default:
					removeAttachmentButtonLabel.SetText("RemoveAttachedCreationButtonLabel_Writing"); 
					break;
			}
		}
	}

	private bool CheckIfPlayerHasUgcCreations()
	{
		ReadOnlyCollection<UgcCompleteCreationState> creations = StateManager.Instance.UGCState.CompleteCreations;
		return creations.Count > 0; 
	}

	private bool CheckIfUgcIsAttached()
	{
		PartyGameState partyGameState = StateManager.Instance.AppState.PartyGameState; 
		// Outside a party game nothing counts as attached, whatever id is stored.
		if (partyGameState.IsInPartyGame())
		{
			return UgcHelper.IsUgcGuidValid(partyGameState.SelectedUGCId);
		}
		else
		{
			return false; 
		}
	}
}

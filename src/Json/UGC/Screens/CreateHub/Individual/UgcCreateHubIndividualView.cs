using System;
using System.Collections.Generic;
using UnityEngine;

public class UgcCreateHubIndividualView : MonoBehaviour
{
	[SerializeField]
	private UgcCreateHubScreenIndividualCreationsContainerView creationContainerView = null;
	
	[SerializeField]
	private GameObject templates = null;
	
	[SerializeField]
	private UgcCreateHubIndividualButtonContainerViewTabMo buttonContainer = null;
	
	[SerializeField]
	private GameObject scrollBarContainer = null;
	
	[SerializeField]
	private GuiScrollBarPositioner scrollBarPositioner = null;

	private bool canInitContainer = false;

	private List<UgcCompleteCreationState> visibleList = new List<UgcCompleteCreationState>();
	
	public UgcCreateHubIndividualCreationsListView CreationsListView
	{
		get { return creationContainerView.CreationsListView; }
	}

	public UgcCreateHubScreenIndividualCreationsContainerView CreationContainerView
	{
		get { return creationContainerView; }
	}

	public void BeforeFirstRefresh()
	{
		templates.gameObject.EnsureActive(false);
		
		// reset the container for the next use
		canInitContainer = true;
		visibleList.Clear();
	}

	public void RefreshView(string zChosenChallengeId, eUgcChallengeType zChallengeType, Rect zPanelRect, float zScreenWidth)
	{
		// Activation is applied first. For an invalid chosen ID the list is emptied, so the next
		// valid ID forces a fresh retrieval.
		SetActiveState(zChosenChallengeId);
		if(!ShouldBeActive(zChosenChallengeId))
		{
			if(visibleList.Count > 0)
				visibleList.Clear();

			return;
		}
		
		RetrieveAllCreations(zChallengeType);
		CreationsListView.RefreshView(visibleList, zPanelRect, zScreenWidth);
		CreationsListView.RefreshLayout(false);
		
		// Init the container once visual creating are in place, which requires layout to be refreshed
		if(canInitContainer)
		{
			creationContainerView.Init(zChosenChallengeId);
			canInitContainer = false;
		}

		// Set the panel size and then check which creation is visible (actually check will be in this method)
		creationContainerView.RefreshView(zScreenWidth);
		
		buttonContainer.Value.RefreshView(zChallengeType);
		// A scroll bar is shown only when there is more than one creation to move between.
		RefreshScrollBar(visibleList.Count);
	}

	public void LastRefresh()
	{
		creationContainerView.LastRefresh();
	}
	
	private void RefreshScrollBar(int creationCount)
	{
		bool isVisible = creationCount > 1;
		scrollBarContainer.EnsureActive(isVisible);
		if(isVisible)
		{
			scrollBarPositioner.RepositionScrollBar();
		}
	}

	private void RetrieveAllCreations(eUgcChallengeType zChallengeType)
	{
		int completeCreationsCount = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreationsOfType(zChallengeType).Count;
		// The list is rebuilt only when the count differs, so a change that keeps the same count
		// leaves the current list and its order as they are.
		if(completeCreationsCount != visibleList.Count)
		{
			visibleList.Clear();
			visibleList.AddRange(SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreationsOfType(zChallengeType));
			
			//Sort the visible creations by challenge
			visibleList.Sort(SortByChallenge);
		}
	}

	/// <summary>
	/// Orders by numeric challenge ID, ascending. Creations with the same challenge are ordered by
	/// UGCDateTime.Sort on LastModified.
	/// </summary>
	private int SortByChallenge(UgcCompleteCreationState zFirst, UgcCompleteCreationState zSecond)
	{
		int zFirstChallenge = ConvertChallengeIdToCompareableInt(zFirst.ChallengeId);
		int zSecondChallenge = ConvertChallengeIdToCompareableInt(zSecond.ChallengeId);

		if (zFirstChallenge > zSecondChallenge)
		{
			return 1;
		}
		else if (zFirstChallenge == zSecondChallenge)
		{
			return UGCDateTime.Sort(zFirst.LastModified, zSecond.LastModified);
		}
		else if (zFirstChallenge < zSecondChallenge)
		{
			return -1;
		}
		
		return 0;
	}

	private int ConvertChallengeIdToCompareableInt(string zChallengeId)
	{
		// drawing start with T, writing start with U - this char array gives me the number as if these were common parts of the challenge daily ID
		char[] charsToRemove = new char[] { 'T', 'U' };

		// Convert the IDs to an int compareable value
		string t = zChallengeId;
		// TrimStart removes every leading 'T' or 'U', so "T0042" becomes 42. Int32.Parse throws if
		// anything non-numeric remains.
		t = t.TrimStart(charsToRemove);
		int firstIntForChallenge = Int32.Parse(t);

		return firstIntForChallenge;
	}


	private void SetActiveState(string zChosenChallengeId)
	{
		bool isActiveType = ShouldBeActive(zChosenChallengeId);
		if (gameObject.activeSelf == isActiveType) return;
		
		if (isActiveType)
		{
			gameObject.EnsureActive(true);
			// Becoming active again re-arms the one-time container Init, so the scroll position is
			// reset to the chosen ID.
			canInitContainer = true;
		}
		else
		{
			gameObject.EnsureActive(false);
			// Clearing the chosen index on hide means the next CalculateCurrentVisibleUgc always
			// raises a selection.
			creationContainerView.ResetChosen();
		}
	}

	private bool ShouldBeActive(string zChosenChallengeId)
	{
		return UgcHelper.IsUgcGuidValid(zChosenChallengeId);
	}
}

/*
 * Shows one challenge as a ticket plus a grid of the creations completed for it. RefreshView reads
 * those creations from the shared state. It picks a column count from the camera aspect and the
 * challenge type, then hands the creations to the creation list. Layout, dirtiness, visibility and
 * bounds all combine the ticket and the list. Clicks from both children are re-raised through this
 * view's events, which are wired once in Awake. A debug switch can append a copy of a given
 * creation, which is also written into state and saved.
 */
using System.Collections.Generic;
using UnityEngine;

public class UgcCreateHubScreenChallengeView : GuiLayoutElement
{
	[SerializeField]
	private UgcCreateHubScreenChallengeTicketView ticket = null;
	
	[SerializeField]
	private UgcCreateHubScreenChallengeCreationListView creationList = null;

	[SerializeField]
	private int drawingNumColumnsWideAspect = 5;
	[SerializeField]
	private int drawingNumColumnsNarrowAspect = 4;
	[SerializeField]
	private int writingNumColumnsWideAspect = 5;
	[SerializeField]
	private int writingNumColumnsNarrowAspect = 4;

	private string displayedChallengeId;

	private const float SCREEN_ASPECT_MIDDLE = 0.67f;

	protected WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> onOpenCreationButtonClicked =
        new WrappedEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs>();
    public IListenableEvent<UgcCreateHubScreenSetChosenIndividualCreationEventArgs> OnOpenCreationButtonClicked { get { return onOpenCreationButtonClicked; } }

    protected WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs> onStartNewChallengeButtonClicked =
        new WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs>();
    public IListenableEvent<UgcCreateHubScreenStartNewChallengeEventArgs> OnStartNewChallengeButtonClicked { get { return onStartNewChallengeButtonClicked; } }

	public UgcCreateHubScreenChallengeCreationListView CreationList { get { return creationList; } }
	public string ChallengeId { get { return displayedChallengeId; } }

	private void Awake()
	{
		creationList.OnOpenCreationButtonClicked.RegisterListener(onOpenCreationButtonClicked.Trigger);
		ticket.OnStartNewChallengeButtonClicked.RegisterListener(onStartNewChallengeButtonClicked.Trigger);
	}

	public void RefreshView(UGCChallengeData zChallengeData, eUgcChallengeType zChallengeType, float zDesiredWidth, UgcCompleteCreationState zStateToRecreate)
	{
		// Only a change of challenge marks this element dirty; each child reports its own
		// dirtiness through IsConsideredDirtySinceLastLayout.
		if (displayedChallengeId != zChallengeData.appChallengeId)
		{
			displayedChallengeId = zChallengeData.appChallengeId;
			FlagAsDirtySinceLastLayout();
		}


		ticket.RefreshView(zChallengeData, zDesiredWidth);

		List<UgcCompleteCreationState> creations = RetrieveCreationsForChallenge(zChallengeData.appChallengeId);
		int numInGroup = DetermineNumInGroup(DeviceInformation.CameraAspect, zChallengeType);
		// The group size is set before creationList.RefreshView, so the new column count applies
		// to this refresh.
		creationList.SetNumItemsPerGroup(numInGroup);

		if (SingletonMonoBehaviour<CheatAddUgc>.Instance.ShowReplications)
		{
			// The copy goes into the local list as well as the state, so it shows in this refresh.
			// Each refresh with the switch on adds another copy, and earlier copies come back from
			// state.
			creations.Add(ReplicateFirstCreation(zStateToRecreate, zChallengeData.appChallengeId));
		}

		creationList.RefreshView(creations, zDesiredWidth);
		
		// This count includes any replicated copy.
		ticket.RefreshNumShowing(creations.Count);
	}

	protected override void PerformLayoutRefresh(bool zOnlyPerformOnChildrenIfDirty)
	{
		base.PerformLayoutRefresh(zOnlyPerformOnChildrenIfDirty);

		ticket.RefreshLayout(zOnlyPerformOnChildrenIfDirty);
		creationList.RefreshLayout(zOnlyPerformOnChildrenIfDirty);
	}

	/// <summary>
	/// Reports dirty if this element or either child is dirty, so a change inside only the ticket
	/// or the list still triggers a layout.
	/// </summary>
	public override bool IsConsideredDirtySinceLastLayout { get { return base.IsConsideredDirtySinceLastLayout ||
																		ticket.IsConsideredDirtySinceLastLayout ||
																		creationList.IsConsideredDirtySinceLastLayout; } }

	public override Vector2 LocalMinCorner
	{
		get
		{
			// Takes the component-wise union of both children's corners in this transform's space.
			// A ticket min of (0,-200) and a list min of (-10,-900) give (-10,-900).
			Vector2 bothMin = Vector2.Min(ticket.GetMinCorner(transform), creationList.GetMinCorner(transform));
			return bothMin;
		}
	}

	public override Vector2 LocalMaxCorner
	{
		get
		{
			Vector2 bothMax = Vector2.Max(ticket.GetMaxCorner(transform), creationList.GetMaxCorner(transform));
			return bothMax;
		}
	}

	public override void RefreshVisibilityBasedOnRect(Rect zVisibleArea)
	{
		ticket.RefreshVisibilityBasedOnRect(zVisibleArea);
		creationList.RefreshVisibilityBasedOnRect(zVisibleArea);
		base.RefreshVisibilityBasedOnRect(zVisibleArea);
	}

	private UgcCompleteCreationState ReplicateFirstCreation(UgcCompleteCreationState zStateToRecreate, string zCurrentChallengeId)
	{
		UgcCompleteCreationState latestRecreated = zStateToRecreate;
		// Any type other than DRAWING is treated as a writing creation.
		if (zStateToRecreate.ChallengeType == eUgcChallengeType.DRAWING)
		{
			UgcCompleteDrawingCreationState lastStateType = zStateToRecreate as UgcCompleteDrawingCreationState;

			TextureHolder holderCopy = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(lastStateType.DrawingId);
			// The copy gets its own stored texture copied from the original's, plus a fresh GUID
			// and the current challenge id.
			string savedTexturePath = SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(holderCopy.Texture2D, false);
			UgcCompleteDrawingCreationState newState = new UgcCompleteDrawingCreationState(System.Guid.NewGuid().ToString(), zCurrentChallengeId, savedTexturePath);

			latestRecreated = newState;
		}
		else
		{
			UgcCompleteWritingCreationState lastStateType = zStateToRecreate as UgcCompleteWritingCreationState;

			UgcCompleteWritingCreationState newState = new UgcCompleteWritingCreationState(System.Guid.NewGuid().ToString(), zCurrentChallengeId, lastStateType.QuestionText);
			latestRecreated = newState;
		}
		
		// The copy is written into the shared state and saved through the debug tool before it is
		// returned.
		SingletonMonoBehaviour<StateManager>.Instance.WritableUGCState.AddCompleteCreation(latestRecreated);
		SingletonMonoBehaviour<DebugUGCStateJSONTool>.Instance.SaveState();

		return latestRecreated;
	}

	private static List<UgcCompleteCreationState> RetrieveCreationsForChallenge(string zChallengeId)
	{
		return SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreationsOfId(zChallengeId);
	}

	private int DetermineNumInGroup(float zScreenAspect, eUgcChallengeType zChallengeType)
	{
		// An aspect above 0.67 uses the wide counts. With the defaults, 0.75 gives 5 columns and
		// 0.5 gives 4.
		if(zScreenAspect > SCREEN_ASPECT_MIDDLE)
		{
			// we are on an aspect with more horizontal room
			int wideCount = drawingNumColumnsWideAspect;
			if(zChallengeType == eUgcChallengeType.WRITING)
				wideCount = writingNumColumnsWideAspect;

			return wideCount;
		}
		else
		{
			// we are on an aspect with less horizontal room
			int narrowCount = drawingNumColumnsNarrowAspect;
			if(zChallengeType == eUgcChallengeType.WRITING)
				narrowCount = writingNumColumnsNarrowAspect;

			return narrowCount;
		}
	}
}

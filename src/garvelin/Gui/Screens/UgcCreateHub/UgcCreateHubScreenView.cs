/*
 * Drives the creation hub screen on each refresh: it measures the panel, lays out the main list
 * and the individual view, and keeps auto-scrolling in step with the chosen challenge and the
 * tutorial overlay. RefreshView measures the screen width and the panel rect, and grows the rect
 * by 10% of its size on every side before passing both to the children. It does this ahead of the
 * base refresh. The last rect is kept, so scroll updates between refreshes can recheck list
 * visibility. On the last refresh, the drawing textures of complete creations are released in one
 * batch.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

public class UgcCreateHubScreenView : GuiTransitioningScreenView<UgcCreateHubScreenState>
{
	[SerializeField]
	private UgcCreateHubMainListView mainListView;

	[SerializeField]
	private UgcCreateHubIndividualView individualView;

	[SerializeField]
	private UgcCreateHubScreenScrollView autoScrollView;

	[SerializeField]
	private GameObject scrollViewCollider;

	[SerializeField]
	private GuiScrollView scrollView;

	/// <summary>
	/// Null until the first RefreshView, so scroll updates that arrive before then are ignored.
	/// </summary>
	private Rect? lastRefreshPanelRect;

	private UIPanel cachedPanel;

	/// <summary>
	/// Set once the tutorial panel is open and the scroll has been reset, so the reset happens only
	/// once per opening; it is cleared when the panel closes.
	/// </summary>
	private bool autoScrollReset;

	public override eGuiScreenType ScreenType
	{
		get
		{
			return eGuiScreenType.UGC_CREATE_HUB;
		}
	}

	protected override void Awake()
	{
		base.Awake();
		// Listening from Awake lets scroll movement trigger visibility refreshes between the
		// regular refreshes.
		scrollView.OnScrollUpdated.RegisterListener(HandleScrollUpdated);
	}

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		autoScrollView.BeforeFirstRefresh();
		mainListView.BeforeFirstRefresh();
		individualView.BeforeFirstRefresh();
		scrollViewCollider.EnsureActive(true);
	}

	public override void RefreshView(UgcCreateHubScreenState zScreenState)
	{
		UIPanel uiIPanel = GetUiIPanel();
		float num = GuiLayoutHelper.MeasureScreenWidth(uiIPanel, base.transform);
		Rect panelRect = GuiLayoutHelper.MeasurePanelRect(uiIPanel);
		// The enlarged rect is what the children and the scroll handler use for visibility checks.
		panelRect = SwellRect(panelRect);
		MoveMainListToLeftHandSide();
		mainListView.RefreshView(zScreenState, num, panelRect);
		individualView.RefreshView(zScreenState.ChosenIndividualViewChallengeId, zScreenState.ChallengeType, panelRect, num);
		autoScrollView.RefreshView(zScreenState.ChosenIndividualViewChallengeId);
		autoScrollView.SetPanelWidth(num);
		TutorialOverlayState tutorialOverlayState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState;
		// When no tutorial overlay state exists, the flag keeps its last value.
		if (tutorialOverlayState != null)
		{
			if (tutorialOverlayState.IsPanelOpen && !autoScrollReset)
			{
				autoScrollReset = true;
				autoScrollView.ResetScrollToTutorialPosition();
			}
			else if (!tutorialOverlayState.IsPanelOpen)
			{
				autoScrollReset = false;
			}
		}
		base.RefreshView(zScreenState);
		lastRefreshPanelRect = panelRect;
	}

	public override void LastRefresh()
	{
		base.LastRefresh();
		individualView.LastRefresh();
		HackClearUgcTextures();
	}

	private void HandleScrollUpdated()
	{
		if (lastRefreshPanelRect.HasValue)
		{
			mainListView.ForceVisibilityRefresh(lastRefreshPanelRect.Value);
		}
	}

	private void MoveMainListToLeftHandSide()
	{
		UIPanel componentInParent = GetComponentInParent<UIPanel>();
		if (componentInParent != null)
		{
			// Sets the main list's x to the first point returned by GetSides, measured in this
			// view's local space; y and z are left unchanged.
			Vector3 vector = componentInParent.GetSides(base.transform)[0];
			Vector3 localPosition = mainListView.transform.localPosition;
			localPosition.x = vector.x;
			mainListView.transform.localPosition = localPosition;
		}
	}

	private UIPanel GetUiIPanel()
	{
		// Unity's null check also fails for a destroyed panel, so in that case the panel is looked
		// up again.
		if (cachedPanel == null)
		{
			cachedPanel = GetComponentInParent<UIPanel>();
		}
		return cachedPanel;
	}

	private Rect SwellRect(Rect zRect)
	{
		// For example, a 1000 by 600 rect grows by 100 by 60 on every side, giving 1200 by 720
		// around the same centre.
		Vector2 vector = zRect.size * 0.1f;
		zRect.min -= vector;
		zRect.max += vector;
		return zRect;
	}

	private void HackClearUgcTextures()
	{
		// Only DRAWING creations are scanned, and entries that are not drawing creation states are
		// skipped.
		ReadOnlyCollection<UgcCompleteCreationState> completeCreationsOfType = SingletonMonoBehaviour<StateManager>.Instance.UGCState.GetCompleteCreationsOfType(eUgcChallengeType.DRAWING);
		List<string> list = new List<string>();
		for (int i = 0; i < completeCreationsOfType.Count; i++)
		{
			UgcCompleteDrawingCreationState ugcCompleteDrawingCreationState = completeCreationsOfType[i] as UgcCompleteDrawingCreationState;
			if (ugcCompleteDrawingCreationState != null)
			{
				list.Add(ugcCompleteDrawingCreationState.DrawingId);
			}
		}
		SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexturesBatch(list);
	}
}

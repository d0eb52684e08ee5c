/*
 * Builds one creation view per complete creation state and centres the row between two equal
 * padding widgets. Their width comes from the cached screen width and the prefab's width.
 * RefreshView must run before a layout refresh so that the cached width is current. Start-new
 * clicks from each built view are re-raised through this list's event.
 */
using System.Collections.Generic;
using UnityEngine;

public class UgcCreateHubIndividualCreationsListView : GuiLayoutBaseListView<UgcCreateHubIndividualCreationView, UgcCompleteCreationState>
{
	[SerializeField]
	private UIWidget leftPadding = null;
	
	[SerializeField]
	private UIWidget rightPadding = null;

	private float cachedScreenWidth;
	
	protected WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs> onStartNewChallengeButtonClicked =
        new WrappedEvent<UgcCreateHubScreenStartNewChallengeEventArgs>();
    public IListenableEvent<UgcCreateHubScreenStartNewChallengeEventArgs> OnStartNewChallengeButtonClicked { get { return onStartNewChallengeButtonClicked; } }

	public void RefreshView(List<UgcCompleteCreationState> zCreations, Rect zPanelRect, float zScreenWidth)
	{
		// used to refresh the layout after everything is refreshed
		cachedScreenWidth = zScreenWidth;
		
		// When BuildViewsIfNeeded returns true, this pass runs with zAllowActivate off.
		bool isNew = BuildViewsIfNeeded(zCreations.Count);

		RefreshCreationViews(zCreations, zPanelRect, zScreenWidth, (isNew == false));
	}

	public void RefreshCreationViews(List<UgcCompleteCreationState> zCreations, Rect zPanelRect, float zScreenWidth, bool zAllowActivate)
	{
		// The loop runs over views, not zCreations, so zCreations needs at least views.Count
		// entries.
		for (int count = 0; count < views.Count; count++)
		{
			views[count].RefreshView(zCreations[count], zPanelRect, zScreenWidth, zAllowActivate);
		}
	}
	
	protected override void PerformLayoutRefresh(bool zOnlyPerformOnChildrenIfDirty)
	{
		leftPadding.gameObject.transform.localPosition = Vector3.zero;
		// Example: a screen width of 2048 and an element width of 1210 give (2048-1210)/2 = 419.
		// The cast applies before the division, so odd differences round down.
		leftPadding.width = (int)(cachedScreenWidth - GetCreationElementsWidth()) / 2;
		
		Vector3 thisLocation = CachedTransform.localPosition;
		CachedTransform.localPosition = new Vector3(leftPadding.width, thisLocation.y, 0);

		base.PerformLayoutRefresh(zOnlyPerformOnChildrenIfDirty);

		float rightSidePosition = transform.localPosition.x + LocalWidth;
		rightPadding.gameObject.transform.localPosition = new Vector3(rightSidePosition, 0, 0);
		rightPadding.width = leftPadding.width;
	}

	public float GetCreationElementsWidth()
	{
		return prefabToClone.LocalWidth;
	}
	
	public float GetSpaceBetweenElements()
	{
		return spaceBetweenElements;
	}

	public int GetPaddingWidth()
	{
		return leftPadding.width;
	}

	public Vector3 GetElementsPosition(int zIndex)
	{
		// Returns the origin for an empty list or for index -1, which the container uses for no
		// selection.
		if(Views.Count < 1 || zIndex == -1)
			return Vector3.zero;

		return Views[zIndex].transform.localPosition;
	}

	protected override void OnViewBuilt(UgcCreateHubIndividualCreationView zViewObject)
    {
		base.OnViewBuilt(zViewObject);
		
		zViewObject.OnStartNewChallengeButtonClicked.RegisterListener(onStartNewChallengeButtonClicked.Trigger);
    }
}

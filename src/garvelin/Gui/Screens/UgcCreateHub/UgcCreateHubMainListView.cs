/*
 * Lays out the hub's spotlight area above the browse list and refreshes both at a capped width.
 * When the desired width is more than maxVisualWidth, both children are shifted right by half the
 * excess, which centres the content. The browse view is then placed at the spotlight's lower edge,
 * and each child refreshes with the capped width.
 */
using UnityEngine;

public class UgcCreateHubMainListView : MonoBehaviour
{
	[SerializeField]
	private UgcCreateHubBrowseView browseView;

	[SerializeField]
	private UgcCreateHubSpotlightViewTabMo spotlightView;

	[SerializeField]
	private int maxVisualWidth = 1210;

	public void BeforeFirstRefresh()
	{
		browseView.BeforeFirstRefresh();
	}

	public void RefreshView(UgcCreateHubScreenState zScreenState, float zDesiredWidth, Rect zPanelRect)
	{
		float num = zDesiredWidth;
		float zHorizontalPadding = 0f;
		// For example, a desired width of 1410 with a maximum of 1210 gives a padding of 100 and a
		// width of 1210; at or below the maximum, the padding stays 0.
		if (num > (float)maxVisualWidth)
		{
			zHorizontalPadding = (num - (float)maxVisualWidth) / 2f;
			num = maxVisualWidth;
		}
		InsetChildFromLeft(spotlightView.Value.transform, zHorizontalPadding);
		InsetChildFromLeft(browseView.transform, zHorizontalPadding);
		// This runs after the inset, and it changes only y: it takes the spotlight's minimum
		// corner in the space of the browse view's parent.
		PositionBrowseViewBelowSpotlightView();
		spotlightView.Value.RefreshView(zScreenState.ChallengeType, num);
		browseView.RefreshView(zScreenState.ChallengeType, num, zPanelRect);
	}

	public void ForceVisibilityRefresh(Rect zPanelRect)
	{
		browseView.ForceVisibilityRefresh(zPanelRect);
	}

	private void InsetChildFromLeft(Transform zChildTransform, float zHorizontalPadding)
	{
		Vector3 localPosition = zChildTransform.localPosition;
		localPosition.x = zHorizontalPadding;
		zChildTransform.localPosition = localPosition;
	}

	private void PositionBrowseViewBelowSpotlightView()
	{
		Vector3 localPosition = browseView.transform.localPosition;
		localPosition.y = spotlightView.Value.GetMinCorner(browseView.transform.parent).y;
		browseView.transform.localPosition = localPosition;
	}
}

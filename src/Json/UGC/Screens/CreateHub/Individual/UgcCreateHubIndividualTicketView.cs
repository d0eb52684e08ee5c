/*
 * Sizes a ticket to its container minus an inset on each side, capped at a maximum. The base
 * ticket reloads only when the looked-up challenge differs from the one shown.
 */
using UnityEngine;

public class UgcCreateHubIndividualTicketView : UgcCreateHubTicketView
{
	[SerializeField]
	private float insetFromSides = 35f;
	[SerializeField]
	private float maxWidth = 1210f;

	public void RefreshView(string zChallengeId, float zContainerWidth, Rect zPanelRect)
	{
		UGCChallengeData challenge = SingletonMonoBehaviour<UGCChallengeDataList>.Instance.GetChallenge(zChallengeId);

		RefreshVisibilityBasedOnRect(zPanelRect);
		
		float visualWidth = CalculateTicketVisualWidth(zContainerWidth);
		SetWidth(visualWidth);
		
		if (currentChallengeId != challenge.appChallengeId)
		{
			base.RefreshView(zChallengeId);
		}
			
	}

	private float CalculateTicketVisualWidth(float zContainerWidth)
	{
		// Example: a 1400 container with a 35 inset gives 1330, which is clamped to 1210.
		float availableWidthWithInsets = zContainerWidth - (insetFromSides * 2);
		return Mathf.Min(availableWidthWithInsets, maxWidth);
	}
}

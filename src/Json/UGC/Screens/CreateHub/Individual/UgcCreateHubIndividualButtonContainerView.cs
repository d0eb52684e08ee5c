/*
 * Shows the save-to-camera-roll button only for drawing challenges, and skips activation when the
 * button's state already matches.
 */
using UnityEngine;

public class UgcCreateHubIndividualButtonContainerView : MonoBehaviour
{
	[SerializeField]
	private GuiSimpleButtonView saveToCameraRollButton = null;

	public void RefreshView(eUgcChallengeType zChallengeType)
	{
		bool isDrawing = (zChallengeType == eUgcChallengeType.DRAWING);
		if (saveToCameraRollButton.gameObject.activeSelf == isDrawing)
		{
			return;
		}
		saveToCameraRollButton.gameObject.EnsureActive(isDrawing);
	}
}

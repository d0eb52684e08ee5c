using UnityEngine;

/// <summary>
/// Designed for drawings and writings. Shows a binary pop-up that requests a confirmation and cancel option, as well
/// as a shelved thumbnail of the drawing or writing that is about to be processed.
/// </summary>
public class BinaryObjectPopupView : MonoBehaviour
{
	
	// EXPOSED MEMBERS

	[SerializeField] private UgcShelvedDrawingCreationView drawingWipView;
	[SerializeField] private UgcShelvedWritingCreationView writingWipView;
	
    /// <summary> Button that locks in whatever eUgcChallengeType is associated with this ugc. </summary>
	[SerializeField]
	private BinaryObjectPopupConfirmButton confirmButton;
	
	
	
	///<summary>
	/// Refresh the contents of the associated pop-up view.
	///</summary>
	public void RefreshView(eUgcChallengeType zUgcType, string zChallengeId)
	{
		// rendering shelved thumbnail
		switch (zUgcType)
		{
			// Only the view matching the type stays active, and it is refreshed before being
			// shown.
			case eUgcChallengeType.WRITING:
				// make sure only the correct element is being shown
				writingWipView.RefreshView();
				writingWipView.gameObject.EnsureActive(true);
				
				drawingWipView.gameObject.EnsureActive(false);
				break;
			case eUgcChallengeType.DRAWING:
				
				// make sure only the correct element is being shown
				drawingWipView.RefreshView();
				drawingWipView.gameObject.EnsureActive(true);
				
				writingWipView.gameObject.EnsureActive(false);
				break;
			// An unhandled type is logged and both views keep their previous active state. The
			// confirm button is still initialised below.
			default:
				zUgcType.LogUnhandledError();
				break;
		}
		
		// setup confirm button
		confirmButton.Init(zUgcType, zChallengeId);
	}
}

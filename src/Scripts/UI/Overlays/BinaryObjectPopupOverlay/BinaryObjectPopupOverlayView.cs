using UnityEngine;

/// <summary>
/// Overlay that provides generic binary pop-up to process either a drawing or a writing. Can be reused for other binary situations as well.
/// </summary>
public class BinaryObjectPopupOverlayView : GuiTransitioningOverlayView<BinaryObjectPopupOverlayState>
{
	// EXPOSED MEMBERS
	
	/// <summary> Reference to the contained pop-up. </summary>
	[SerializeField] private BinaryObjectPopupViewTabMo popupView;

	public override bool IsBlockingInteractionBelow
	{
		get
		{
			// Blocks only while the state container holds a state for this overlay.
			BinaryObjectPopupOverlayState state = ObtainState();
			return state != null;
		}
	}
	
	public override eGuiOverlayType OverlayType
	{
		get
		{
			return eGuiOverlayType.BINARY_OBJECT_POPUP;
		}
	}

	public override void RefreshView(BinaryObjectPopupOverlayState zOverlayState)
	{
		base.RefreshView(zOverlayState);

		// refresh the view contained in this overlay
		popupView.Value.RefreshView(zOverlayState.Type, zOverlayState.ChallengeId);
	}
}

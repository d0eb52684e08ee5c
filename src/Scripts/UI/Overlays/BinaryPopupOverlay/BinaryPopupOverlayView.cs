using UnityEngine;

/// <summary>
/// Overlay that provides a generic binary pop-up with a confirm and a cancel option.
/// </summary>
public class BinaryPopupOverlayView : GuiTransitioningOverlayView<BinaryPopupOverlayState>
{
	// EXPOSED MEMBERS
	
	/// <summary> Reference to the contained pop-up. </summary>
	[SerializeField] private BinaryPopupViewTabMo dialogueView;

	public override bool IsBlockingInteractionBelow
	{
		get
		{
			BinaryPopupOverlayState state = ObtainState();
			return state != null;
		}
	}
	
	public override eGuiOverlayType OverlayType
	{
		get
		{
			return eGuiOverlayType.BINARY_POPUP;
		}
	}
	
	
	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();

		// The container calls this only on activation, when a state exists for this overlay. The
		// dialogue is initialised once per activation.
		BinaryPopupOverlayState state = ObtainState();
		dialogueView.Value.Init(state.UgcId, state.Intent);
	}
	
	public override void RefreshView(BinaryPopupOverlayState zOverlayState)
	{
		// The dialogue refreshes before base, so auto-button views and the transition sequence
		// update after it.
		dialogueView.Value.RefreshView(true, zOverlayState.Intent);
		base.RefreshView(zOverlayState);
	}
}

/*
 * Transitioning view for the disconnected popup, blocking input to what lies below whenever
 * ObtainState returns a state.
 */
using UnityEngine;

public class DisconnectedPopupOverlayView : GuiTransitioningOverlayView<DisconnectedPopupOverlayState>
{
	public override bool IsBlockingInteractionBelow
	{
		get
		{
			var state = ObtainState();
			return state != null;
		}
	}

	public override eGuiOverlayType OverlayType
	{
		get { return eGuiOverlayType.DISCONNECTED_POPUP; }
	}
}

/*
 * Lets a transition play only while the configured overlay type is not open.
 */
using UnityEngine;

public class OpenOverlayTransitionActorCondition : TransitionActorCondition
{
	[SerializeField]
	private eGuiOverlayType overlayType;
	
	public override bool CanPlay ()
	{
		bool open = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(overlayType);
		
		return !open;
	}
}

/*
 * Sets every breadcrumb from the intro overlay's current slide index. Crumbs at or before the
 * index get ACTIVE and later ones get INACTIVE_INCOMPLETE, so with index 2, crumbs 0 to 2 are
 * active and crumbs from 3 onward are incomplete.
 */
using System.Collections.Generic;
using UnityEngine;

public class IntroSlidesOverlayBreadCrumbContainerView : MonoBehaviour
{
	[SerializeField]
	private List<IntroSlidesOverlayBreadCrumbStageView> crumbs;

	public void RefreshView()
	{
		var stateContainer = StateManager.Instance.AppState.GuiState.OverlayStateContainer;
		// The cast yields null if the INTRO_SLIDES state is not an IntroSlidesOverlayState, and
		// reading CurrentSlideIndex would then throw.
		var introOverlay = stateContainer.GetOverlayState(eGuiOverlayType.INTRO_SLIDES) as IntroSlidesOverlayState;

		var currentSlide = introOverlay.CurrentSlideIndex;

		for (int index = 0; index < crumbs.Count; index++)
		{
			var state = IntroSlidesOverlayBreadCrumbStageView.eState.INVALID;

			if (index < currentSlide)
			{
				state = IntroSlidesOverlayBreadCrumbStageView.eState.ACTIVE;
			}
			else if (index == currentSlide)
			{
				state = IntroSlidesOverlayBreadCrumbStageView.eState.ACTIVE;
			}
			else if (index > currentSlide)
			{
				state = IntroSlidesOverlayBreadCrumbStageView.eState.INACTIVE_INCOMPLETE;	
			}

			crumbs[index].RefreshView(state);
		}
	}
}

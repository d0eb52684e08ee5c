/*
 * Overlay that drives the profile-entry breadcrumbs. PrepareForDeviceType locates the breadcrumb
 * array child, so it must run before RefreshView uses it. Each refresh passes a screen type to the
 * array. While the current screen is transitioning out, that type comes from the transitioning
 * state's ConstructionInfo instead of the current screen. Interaction is also blocked whenever the
 * current screen is mid-transition.
 */
using UnityEngine;

public class ProfileEntryCrumbsOverlayView : GuiTransitioningOverlayView<ProfileEntryCrumbsOverlayState> {
	#region Local Variables
	private ProfileEntryBreadCrumbArrayView breadCrumbsView;
	#endregion

	#region Overrides
	public override eGuiOverlayType OverlayType { get { return eGuiOverlayType.PROFILE_ENTRY_CRUMBS; } }
	#endregion

	#region Class Overrides
	protected override bool IsAllowingInteraction {
		get {
			TransitioningGuiScreenState currScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
			// Requires both the base permission and a current screen that is not mid-transition.
			return base.IsAllowingInteraction && !currScreenState.IsMidTransition;
		}
	}

	#endregion

	#region Public Methods
	public override void PrepareForDeviceType(eDeviceType zDeviceType) {
		base.PrepareForDeviceType(zDeviceType);

		this.EnsureChildFound(ref breadCrumbsView);
	}

	public override void RefreshView(ProfileEntryCrumbsOverlayState zOverlayState) {
		base.RefreshView(zOverlayState);
		eGuiScreenType screen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		TransitioningGuiScreenState transitioningState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
		if (transitioningState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT) {
			screen = transitioningState.ConstructionInfo.screenType;
		}

		breadCrumbsView.RefreshView(screen);
	}
	#endregion
}

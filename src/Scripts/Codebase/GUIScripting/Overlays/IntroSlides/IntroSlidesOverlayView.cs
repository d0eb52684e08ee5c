/*
 * Top view of the intro slides overlay, coordinating the slide container, the scroll view and the
 * breadcrumbs. PrepareForDeviceType lays out the container, finds the breadcrumb container among
 * the children and forwards the container's flick events as input events. BeforeFirstRefresh
 * resets the scroll view and the fading breadcrumbs. RefreshView passes the current slide index to
 * each part before the base refresh runs.
 */
using UnityEngine;

public class IntroSlidesOverlayView : GuiTransitioningOverlayView<IntroSlidesOverlayState>
{
	[SerializeField]
	private IntroSlidesContainerView containerView = null;

	[SerializeField]
	private IntroSlidesOverlayScrollView scrollView = null;

	[SerializeField]
	private IntroSlidesOverlayTransitioningBreadcrumbContainerView breadCrumbTransitioningContainer = null;

	private IntroSlidesOverlayBreadCrumbContainerView breadCrumbContainer;

	/// <summary>
	/// Blocks input below whenever ObtainState returns a state.
	/// </summary>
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
		get { return eGuiOverlayType.INTRO_SLIDES; }
	}

	public override void PrepareForDeviceType(eDeviceType zDeviceType)
	{
		base.PrepareForDeviceType(zDeviceType);
		containerView.PrepareForDeviceType();
		this.EnsureChildFound(ref breadCrumbContainer);

		containerView.FlickStarted.RegisterListener(inputEvent.Trigger);
		containerView.FlickStopped.RegisterListener(inputEvent.Trigger);
	}

	public override void BeforeFirstRefresh()
	{
		scrollView.BeforeFirstRefresh();
		breadCrumbTransitioningContainer.BeforeFirstRefresh();
		base.BeforeFirstRefresh();
	}

	public override void RefreshView(IntroSlidesOverlayState zOverlayState)
	{
		// The scroll view runs first, so the container and the breadcrumbs read a strip position
		// that has already moved in this refresh.
		scrollView.RefreshView(zOverlayState.CurrentSlideIndex);
		containerView.RefreshView(zOverlayState);

		breadCrumbContainer.RefreshView();
		breadCrumbTransitioningContainer.RefreshView(zOverlayState.CurrentSlideIndex);

		base.RefreshView(zOverlayState);
	}
}

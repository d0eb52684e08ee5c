using UnityEngine;
using UITools;

/// <summary>
/// A basic panel that can slide out when the correct flag is passed into RefreshView.
/// </summary>
public class SlidingPanelView : GuiInteractiveElementViewContainer
{
	[SerializeField]
	private TransitionController transitionController;
	
	/// <summary>
	/// Gets a value indicating whether this <see cref="SlidingPanelView"/> is allowing interaction.
	/// </summary>
	/// <value><c>true</c> if is allowing interaction; otherwise, <c>false</c>.</value>
	protected override bool IsAllowingInteraction
	{
		get
		{
			// Interaction is blocked while the panel slides in either direction.
			return base.IsAllowingInteraction && !this.IsTransitioning;
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance is out.
	/// </summary>
	/// <value><c>true</c> if is out; otherwise, <c>false</c>.</value>
	public bool IsOut
	{
		get
		{
			return (this.transitionController.Timeline.TransitionState == TransitionState.eState.OUT);
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance is in.
	/// </summary>
	/// <value><c>true</c> if is in; otherwise, <c>false</c>.</value>
	public bool IsIn
	{
		get
		{
			return (this.transitionController.Timeline.TransitionState == TransitionState.eState.IN);
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance is transitioning in.
	/// </summary>
	/// <value><c>true</c> if is transitioning in; otherwise, <c>false</c>.</value>
	public bool IsTransitioningIn
	{
		get
		{
			return (this.transitionController.Timeline.TransitionState == TransitionState.eState.TRANSITIONING_IN);
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance is transitioning out.
	/// </summary>
	/// <value><c>true</c> if is transitioning out; otherwise, <c>false</c>.</value>
	public bool IsTransitioningOut
	{
		get
		{
			return (this.transitionController.Timeline.TransitionState == TransitionState.eState.TRANSITIONING_OUT);
		}
	}

	/// <summary>
	/// Gets a value indicating whether this instance is transitioning.
	/// </summary>
	/// <value><c>true</c> if is transitioning; otherwise, <c>false</c>.</value>
	public bool IsTransitioning
	{
		get
		{
			// IN and OUT count as settled; only the two moving states count as transitioning.
			return this.IsTransitioningIn || this.IsTransitioningOut;
		}
	}

	/// <summary>
	/// Refreshes the view.
	/// </summary>
	/// <param name="zShouldBeVisible">If set to <c>true</c> should be visible.</param>
	public void RefreshView(bool zShouldBeVisible, bool zForceTransitionInitialise = false)
	{
		// Forcing re-initialises the controller in the requested state instead of stepping the
		// transition towards it.
		if (zForceTransitionInitialise)
		{
			this.transitionController.Initialise(zShouldBeVisible);
		}
		else
		{
			this.transitionController.UpdateTransition(zShouldBeVisible);
		}
	}
}

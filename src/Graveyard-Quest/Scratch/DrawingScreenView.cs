/*
 * Top-level view of the drawing screen, which uses the 3D camera. PrepareForDeviceType locates the
 * tool area, drawing view, canvas area and zoom views, and forwards the canvas area's flick events
 * to the screen input event. BeforeFirstRefresh primes those children and DrawingUtil. Each
 * RefreshView updates interactivity and every child before handing the state to the base class.
 */
using UnityEngine;

public class DrawingScreenView : GuiTransitioningScreenView<DrawingScreenState>
{
	private DrawingScreenToolAreaView toolArea;
	private DrawingView drawingView;
	private DrawingScreenCanvasAreaView canvasArea;
	private DrawingScreenZoomCounterView zoomCounterView;
	private DrawingScreenZoomIndicatorView zoomIndicatorView;

	public override eGuiScreenType ScreenType { get { return eGuiScreenType.DRAWING; } }
	public override bool Uses3DCamera { get { return true; } }

	public override void PrepareForDeviceType(eDeviceType zDeviceType)
	{
		base.PrepareForDeviceType(zDeviceType);
		this.EnsureChildFound(ref this.toolArea);
		this.EnsureChildFound(ref this.drawingView);
		this.EnsureChildFound(ref this.canvasArea);
		this.EnsureChildFound(ref this.zoomCounterView);
		this.EnsureChildFound(ref this.zoomIndicatorView);

		canvasArea.FlickStarted.RegisterListener(this.inputEvent.Trigger);
		canvasArea.FlickStopped.RegisterListener(this.inputEvent.Trigger);
	}

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		this.zoomIndicatorView.BeforeFirstRefresh();
		this.toolArea.BeforeFirstRefresh();
		SingletonMonoBehaviour<DrawingUtil>.Instance.ApplyBrush();
		SingletonMonoBehaviour<DrawingUtil>.Instance.RenderIntoNextStep();
		this.zoomCounterView.BeforeFirstRefresh();
		this.canvasArea.BeforeFirstRefresh();
	}

	public override void RefreshView(DrawingScreenState zScreenState)
	{
		// While transitioning in, DrawingUtil renders a step on every refresh.
		if (zScreenState.IsMidTransition && zScreenState.TransitionPhase == eTransitionPhase.TRANSITIONING_IN)
		{
			SingletonMonoBehaviour<DrawingUtil>.Instance.RenderIntoNextStep();
		}

		ActivityState activityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState;
		// Interactivity follows whether any activity state exists: none disables it, one enables
		// it, and it is only toggled when the current setting differs.
		if (activityState == null && this.IsInteractivityEnabled)
		{
			this.DisableInteractivity();
		}
		else if (activityState != null && !this.IsInteractivityEnabled)
		{
			this.EnableInteractivity();
		}


		this.toolArea.RefreshView(zScreenState.IsSizeSelectionShowing, zScreenState.ConfirmationAreaMode, zScreenState.IsMidTransition);


		this.canvasArea.RefreshView(zScreenState);
		this.zoomCounterView.RefreshView();
		this.zoomIndicatorView.RefreshView(zScreenState.ConfirmationAreaMode);

		// The anchor switch runs once per view instance, on the first refresh, after the children
		// have been updated.
		if (!this.anchorsSetToOnStart)
		{
			this.ToggleRects();
		}

		base.RefreshView(zScreenState);
	}

	private bool anchorsSetToOnStart;

	/// <summary>
	/// Switches every child UIWidget, inactive ones included, to OnStart anchor updates, so NGUI
	/// stops recomputing their anchors every frame after they start.
	/// </summary>
	private void ToggleRects()
	{
		UIWidget[] widgets = this.GetComponentsInChildren<UIWidget>(true);
		foreach (UIWidget widget in widgets)
		{
			widget.updateAnchors = UIRect.AnchorUpdate.OnStart;
		}
		this.anchorsSetToOnStart = true;
	}

	protected override void OnTransitionSequenceEnded(DrawingScreenState zState)
	{
		base.OnTransitionSequenceEnded(zState);
	}
}

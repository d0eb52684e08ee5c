/*
 * Runs the drawing screen's canvas area, which has three serialized layouts (sets). Each holds a
 * canvas, zoom view, drawing view, completed-drawing view, ticket, flickable card and background
 * affector. Each RefreshView picks one set from the party-game and pass-play state and hides the
 * other two. It then points DrawingUtil at the chosen canvas, sets interactivity from the tool,
 * swaps between the live and completed drawing, and drives the flick-to-confirm card. setMaterial
 * and haveSetFlickOriginalPos carry state between refreshes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DrawingScreenCanvasAreaView : MonoBehaviour
{
	[SerializeField] private DrawingScreenCanvasAreaViewSet smallTicketLargePolaroid;
	[SerializeField] private DrawingScreenCanvasAreaViewSet smallPolaroidLargeTicket;
	[SerializeField] private DrawingScreenFramedCanvasAreaViewSet largePolaroidNoTicket;
	[SerializeField] private Sequence toolAreaOut;

	private WrappedEvent<FlickStartedEventArgs> flickStarted = new WrappedEvent<FlickStartedEventArgs>();
	private WrappedEvent<FlickStoppedEventArgs> flickStopped = new WrappedEvent<FlickStoppedEventArgs>();
	
	/// <summary>
	/// True once the current confirm-flick phase has copied the canvas into the flickable view;
	/// cleared when tools show or hide, so the next confirm phase copies it again.
	/// </summary>
	private bool setMaterial;
	/// <summary>
	/// Set on the first IN-phase refresh, so the card's original position is recorded once until
	/// BeforeFirstRefresh clears it.
	/// </summary>
	private bool haveSetFlickOriginalPos;

	public IListenableEvent<FlickStartedEventArgs> FlickStarted { get { return this.flickStarted; } }
	public IListenableEvent<FlickStoppedEventArgs> FlickStopped { get { return this.flickStopped; } }

	[Serializable]
	public class DrawingScreenCanvasAreaViewSet
	{
		[SerializeField] private GameObject container;
		[SerializeField] private UITexture canvas;
		[SerializeField] private GuiDrawingZoomableImageView zoomableCanvas;
		[SerializeField] private DrawingView drawingView;
		[SerializeField] private CompletedDrawingView completedDrawingView;
		[SerializeField] private DrawingTicketViewTabMo instructionTicket;
		[SerializeField] private FlickableDrawingView threeDFlickableView;
		[SerializeField] private GuiZoomingBackgroundAffectorView zoomBgAffector;

		public GameObject Container { get { return container; } }
		public UITexture Canvas { get { return this.canvas; } }
		public GuiDrawingZoomableImageView ZoomableCanvas { get { return this.zoomableCanvas; } }
		public DrawingView DrawingView { get { return this.drawingView; } }
		public CompletedDrawingView CompletedDrawingView { get { return completedDrawingView; } }
		public DrawingTicketViewTabMo InstructionTicket { get { return this.instructionTicket; } }
		public FlickableDrawingView ThreeDFlickableView { get { return this.threeDFlickableView; } }
		public GuiZoomingBackgroundAffectorView ZoomBgAffector { get { return this.zoomBgAffector; } }
	}

	//polaroid sets

	[Serializable]
	public class DrawingScreenFramedCanvasAreaViewSet : DrawingScreenCanvasAreaViewSet
	{
		[Serializable]
		public class FrameObjects
		{
			public List<GameObject> polaroidFrameOwners;
			public List<GameObject> clippingFrameOwners;
		}

		[SerializeField] public FrameObjects frames;
		[SerializeField] public UIWidget clippingFrameHintReferenceWidget;
	}

	#region Accessors

	private DrawingScreenCanvasAreaViewSet UGCSet
	{
		get
		{
			return this.smallPolaroidLargeTicket;
		}
	}

	private DrawingScreenCanvasAreaViewSet PartyGameSet
	{
		get
		{
			return this.smallTicketLargePolaroid;
		}
	}

	private DrawingScreenCanvasAreaViewSet NoTicketSet
	{
		get
		{
			return this.largePolaroidNoTicket;
		}
	}

	#endregion

	/// <summary>
	/// Resets the flick cards of the party and no-ticket sets to their starting state and position.
	/// It also clears haveSetFlickOriginalPos so the next IN phase records the position again, and
	/// primes all three background affectors.
	/// </summary>
	public void BeforeFirstRefresh()
	{
		this.PartyGameSet.ThreeDFlickableView.FlickConfirmView.Reset();
		this.PartyGameSet.ThreeDFlickableView.FlickConfirmView.ResetToOriginalPosition();

		this.NoTicketSet.ThreeDFlickableView.FlickConfirmView.Reset();
		this.NoTicketSet.ThreeDFlickableView.FlickConfirmView.ResetToOriginalPosition();

		this.haveSetFlickOriginalPos = false;
		this.PartyGameSet.ZoomBgAffector.BeforeFirstRefresh();
		this.NoTicketSet.ZoomBgAffector.BeforeFirstRefresh();
		this.UGCSet.ZoomBgAffector.BeforeFirstRefresh();
	}

	//this full refresh function just pulls the active polaroid set,and enables it,and then refreshes it.
	public void RefreshView(DrawingScreenState zScreenState)
	{
		DrawingScreenCanvasAreaViewSet activeSet = this.ManageSets();
		this.RefreshActiveBgZoomAffector(activeSet);
		this.RefreshActiveSet(activeSet, zScreenState);
	}

	/// <summary>
	/// Deactivates the two unused sets but leaves activating the chosen one to RefreshActiveSet.
	/// Party quick-draw rounds and pass-and-play use PartyGameSet, other party rounds use
	/// NoTicketSet, and everything else uses UGCSet.
	/// </summary>
	private DrawingScreenCanvasAreaViewSet ManageSets()
	{
		bool isInPartyGame = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame();

		if (isInPartyGame)
		{
			bool isQuickDraw = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.QUICK_DRAW;

			if (isQuickDraw)
			{
				this.EnsureSetInactive(this.UGCSet);
				this.EnsureSetInactive(this.NoTicketSet);
				return this.PartyGameSet;
			}
			else
			{
				this.EnsureSetInactive(this.UGCSet);
				this.EnsureSetInactive(this.PartyGameSet);
				return this.NoTicketSet;
			}			
		}
		else if (SingletonMonoBehaviour<StateManager>.Instance.AppState.InPassPlayGame)
		{
			this.EnsureSetInactive(this.UGCSet);
			this.EnsureSetInactive(this.NoTicketSet);
			return this.PartyGameSet;			
		}
		else
		{
			this.EnsureSetInactive(this.PartyGameSet);
			this.EnsureSetInactive(this.NoTicketSet);
			return this.UGCSet;
		}
	}

	/// <summary>
	/// During TRANSITIONING_OUT this returns at once, so the set is not reactivated and keeps its
	/// last textures and interactivity while the other sets stay hidden.
	/// </summary>
	private void RefreshActiveSet(DrawingScreenCanvasAreaViewSet zSet, DrawingScreenState zScreenState)
	{
		if (zScreenState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT)
		{
			return;
		}

		zSet.Container.EnsureActive();
		// DrawingUtil is repointed every refresh, so switching sets also switches the canvas it
		// works on.
		SingletonMonoBehaviour<DrawingUtil>.Instance.Canvas = zSet.Canvas;
		SingletonMonoBehaviour<DrawingUtil>.Instance.ZoomableCanvas = zSet.ZoomableCanvas;

		DrawingActivityState drawingActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
		if (drawingActivityState != null)
		{
			// The zoomable canvas takes input only for PAN and the drawing view only for
			// drawing-type tools; without a DrawingActivityState both keep their previous setting.
			zSet.ZoomableCanvas.EnsureInteractivitySet(drawingActivityState.ToolState.CurrentTool == eDrawingToolType.PAN);
			
			bool currentToolIsDrawingType = drawingActivityState.ToolState.CurrentToolIsDrawingType;
			zSet.DrawingView.EnsureInteractivitySet(currentToolIsDrawingType);

			DrawingTicketViewTabMo instructionTicket = zSet.InstructionTicket;
			if (instructionTicket != null && instructionTicket.Value != null)
			{
				instructionTicket.Value.RefreshView();
			}
		}


		// COMPLETED_DRAWING shows the stored texture and hides the drawing view; ONGOING_DRAWING
		// clears the texture and shows the live view; other modes change neither.
		switch (zScreenState.TextureMode)
		{
			case eDrawingScreenTextureMode.COMPLETED_DRAWING:
				zSet.CompletedDrawingView.ShowTexture(zScreenState.CompletedDrawingId);
				zSet.DrawingView.gameObject.EnsureActive(false);
				break;
			case eDrawingScreenTextureMode.ONGOING_DRAWING:
				zSet.CompletedDrawingView.Hide();
				zSet.DrawingView.gameObject.EnsureActive();
				break;
		}

		if (zSet.ThreeDFlickableView != null)
		{
			zSet.ThreeDFlickableView.RefreshView();

			switch (zScreenState.ConfirmationAreaMode)
			{
				// The canvas is copied into the card only on the first refresh of a confirm-flick
				// phase, while flicking is re-enabled on every refresh.
				case (eDrawingScreenConfirmationAreaMode.SHOWING_CONFIRM_FLICK) :
					if (!this.setMaterial)
					{
						zSet.ThreeDFlickableView.SetImage(zSet.Canvas);
					}
					zSet.ThreeDFlickableView.EnableFlickInteraction();
					this.setMaterial = true;
					break;
				// Leaving the confirm phase clears setMaterial so the canvas is copied afresh next
				// time.
				case (eDrawingScreenConfirmationAreaMode.SHOWING_TOOLS):
				case (eDrawingScreenConfirmationAreaMode.HIDE_TOOLS):
					this.setMaterial = false;
					zSet.ThreeDFlickableView.DisableFlickInteraction();
					break;
			}
			this.UpdateFlickToConfirmHint(zScreenState, zSet);
		}

		DrawingScreenFramedCanvasAreaViewSet frameSet = zSet as DrawingScreenFramedCanvasAreaViewSet;
		if (frameSet != null)
		{
			bool showCanvasFrame = this.CheckIfShouldShowCanvasFrame();
			this.SetPictureFrame(frameSet, showCanvasFrame);
		}
	}

	private void RefreshActiveBgZoomAffector(DrawingScreenCanvasAreaViewSet zSet)
	{
		zSet.ZoomBgAffector.RefreshView();
	}

	private void EnsureSetInactive(DrawingScreenCanvasAreaViewSet zSet)
	{
		zSet.Container.EnsureActive(false);
	}

	/// <summary>
	/// Raises an event only when the wanted hint visibility differs from whether the
	/// SLIDE_TO_CONFIRM overlay is open; outside confirm-flick mode, FlickStarted is raised on
	/// every refresh.
	/// </summary>
	private void UpdateFlickToConfirmHint(DrawingScreenState zScreenState, DrawingScreenCanvasAreaViewSet zSet)
	{
		GuiFlickConfirmImageView flickConfirmView = zSet.ThreeDFlickableView.FlickConfirmView;

		// On the first IN-phase refresh the card's resting position is recorded and all background
		// affectors are primed again.
		if (zScreenState.TransitionPhase == eTransitionPhase.IN && !this.haveSetFlickOriginalPos)
		{
			flickConfirmView.SetOriginalPosition();
			this.haveSetFlickOriginalPos = true;
			this.PartyGameSet.ZoomBgAffector.BeforeFirstRefresh();
			this.NoTicketSet.ZoomBgAffector.BeforeFirstRefresh();
			this.UGCSet.ZoomBgAffector.BeforeFirstRefresh();
		}

		UIWidget widget;
		eFlickTutorialBackgroundType bgType;

		if (zScreenState.ConfirmationAreaMode != eDrawingScreenConfirmationAreaMode.SHOWING_CONFIRM_FLICK)
		{
			this.flickStarted.Trigger(new FlickStartedEventArgs());
			return;
		}

		bool isFlickCompleted = flickConfirmView.IsFlickComplete();
		bool isCardMoving = flickConfirmView.IsMoving();
		bool isTutorialOpen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.TUTORIAL) && (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState).IsPanelOpen;
		// isTransitioning is true only when no tutorial panel is open, the screen is not
		// mid-transition and the toolAreaOut sequence is not running.
		bool isTransitioning = !isTutorialOpen && !zScreenState.IsMidTransition && !this.toolAreaOut.IsRunning;

		// Example: a card at rest and not yet flicked, with no tutorial and no transition, gives
		// true; picking the card up makes IsMoving true and turns it false.
		bool visibilityShouldBeOn = !isCardMoving && !isFlickCompleted && isTransitioning;

		bool currentlyShowing = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.SLIDE_TO_CONFIRM);

		// Overlay open but the hint not wanted raises FlickStarted; wanted but closed raises
		// FlickStopped carrying a construction built from a target widget.
		if (!visibilityShouldBeOn && currentlyShowing)
		{	
			this.flickStarted.Trigger(new FlickStartedEventArgs());
		}
		else if (visibilityShouldBeOn && !currentlyShowing)
		{
			bool shouldShowCanvasFrame = this.CheckIfShouldShowCanvasFrame();

			// In canvas-opinion rounds with a framed set, the hint uses the clipping-frame
			// reference widget and CLIPPING background; otherwise it uses the card's target widget
			// and POLAROID.
			if (shouldShowCanvasFrame && zSet is DrawingScreenFramedCanvasAreaViewSet)
			{
				widget = ((DrawingScreenFramedCanvasAreaViewSet)zSet).clippingFrameHintReferenceWidget;
				bgType = eFlickTutorialBackgroundType.CLIPPING;
			}
			else
			{
				widget = flickConfirmView.TargetWidget;
				bgType = eFlickTutorialBackgroundType.POLAROID;
			}

			FlickTutorialConstruction construction = FlickTutorialConstruction.BuildFromTargetWidget(widget);
			construction.type = bgType;
			this.flickStopped.Trigger(new FlickStoppedEventArgs(construction));
		}	
	}

	/// <summary>
	/// True only in a party game whose current round is CANVAS_OPINION.
	/// </summary>
	private bool CheckIfShouldShowCanvasFrame()
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
		{
			return SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.CANVAS_OPINION;
		}
		return false;
	}

	private void SetPictureFrame(DrawingScreenFramedCanvasAreaViewSet zSet, bool zShowCanvasFrame)
	{
		zSet.frames.polaroidFrameOwners.EnsureActive(!zShowCanvasFrame);
		zSet.frames.clippingFrameOwners.EnsureActive(zShowCanvasFrame);
	}
}

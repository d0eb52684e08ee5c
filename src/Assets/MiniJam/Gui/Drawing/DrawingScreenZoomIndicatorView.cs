/*
 * Fades a hint in while the pan tool is active, the tools are showing, the screen is not mid
 * transition and no zoom has happened yet, and fades it out otherwise; it also raises start and
 * stop events around zoom gestures for audio. BeforeFirstRefresh picks the zoomable container for
 * the screen intent and hides the widget. RefreshView then advances a four-state fade machine and
 * a zoom idle timer by Time.deltaTime, so it is meant to be called once a frame. Zoom callbacks
 * from all three containers set shown, which keeps the hint hidden until the next
 * BeforeFirstRefresh.
 */
using UnityEngine;

/// <summary>
/// View for the indicator that appears to help the user understand that
/// there has been a change in the depth of the canvas.
/// </summary>
public class DrawingScreenZoomIndicatorView : MonoBehaviour
{
    [SerializeField]
    private GuiDrawingZoomableImageView ugcZoomableContainer; // set in the editor
    [SerializeField]
    private GuiDrawingZoomableImageView partyGameDrawingNoTicketZoomableContainer; // set in the editor
    [SerializeField]
    private GuiDrawingZoomableImageView partyGameDrawingZoomableContainer; // set in the editor
    [SerializeField]
    private AnimationCurve curve; // set in the editor
    /// <summary>
    /// Fade length; the timer is divided by it to get the curve input.
    /// </summary>
    [SerializeField]
    private float duration;// set in the editor
    /// <summary>
    /// Seconds without a zoom callback before a zoom counts as stopped.
    /// </summary>
    [SerializeField]
    private float waitDuration;

    private enum eTransitionState
    {
        IN,
        OUT,
        TRANSITIONING_IN,
        TRANSITIONING_OUT,
    }

    private enum eZoomStatus
    {
        NOT_ZOOMING,
        ZOOMING,
    }

    //Audio
    private WrappedEvent stopZoomEvent = new WrappedEvent();
    private WrappedEvent startZoomEvent = new WrappedEvent();

    private eTransitionState state = eTransitionState.OUT;

    /// <summary>
    /// Fade progress: counts up from 0 while fading in and down from duration while fading out, at
    /// half the frame time.
    /// </summary>
    private float timer;
    /// <summary>
    /// Seconds since the last zoom callback.
    /// </summary>
    private float zoomWaitTimer;

    private DrawingScreenZoomIndicatorView.eZoomStatus zoomStatus;

    private bool shown;

    private UIWidget widget;

    private bool shouldShow;

    private eDrawingScreenConfirmationAreaMode currentConfirmationMode;

    private GuiDrawingZoomableImageView zoomableContainer;

    public IListenableEvent StopZoomEvent
    {
        get { return this.stopZoomEvent; }
    }

    public IListenableEvent StartZoomEvent
    {
        get { return this.startZoomEvent; }
    }
    /// <summary>
    /// Decides whether stopZoomEvent fires when the zoom times out.
    /// </summary>
    private bool shouldTriggerSound;
    /// <summary>
    /// Displayed zoom at the start of the current gesture, compared later to detect real change.
    /// </summary>
    private float startedZoom;

    public void BeforeFirstRefresh()
    {
        DrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
        // Picks the container whose MaxZoom and MinZoom HandleZoomEvent compares against; the top
        // drawer and canvas party intents share the no-ticket container.
        if(drawingScreenState.Intent == eDrawingScreenIntent.CHALLENGE_DRAWING)
        {
            this.zoomableContainer = this.ugcZoomableContainer;
        }
        else if (drawingScreenState.Intent == eDrawingScreenIntent.PARTY_GAME_TOP_DRAWER_DRAWING)
        {
            this.zoomableContainer = this.partyGameDrawingNoTicketZoomableContainer;
        }
        else if (drawingScreenState.Intent == eDrawingScreenIntent.PARTY_GAME_CANVAS_DRAWING)
        {
            this.zoomableContainer = this.partyGameDrawingNoTicketZoomableContainer;
        }
        else if (drawingScreenState.Intent == eDrawingScreenIntent.PARTY_GAME_QUICK_DRAW_DRAWING)
        {
            this.zoomableContainer = this.partyGameDrawingZoomableContainer;
        }
        else if(drawingScreenState.Intent == eDrawingScreenIntent.PASS_PLAY_DRAWING)
        {
            this.zoomableContainer = this.partyGameDrawingZoomableContainer;
        }

        this.shown = false;
        gameObject.SetActive(true);
        // Starting from alpha 0 makes a fade-in begin fully hidden.
        this.widget.alpha = 0;

        if (ShouldShow())
        {
            this.state = eTransitionState.TRANSITIONING_IN;
        }
        else
        {
            this.state = eTransitionState.OUT;
        }
    }

    public void RefreshView(eDrawingScreenConfirmationAreaMode zConfirmationMode)
    {
        this.currentConfirmationMode = zConfirmationMode;
        UpdateAlpha();
        UpdateZoomLapsedTimer();
    }

    private void UpdateAlpha()
    {
        this.shouldShow = ShouldShow();

        // Example: with duration 1 at 60 fps the timer gains about 0.0083 per frame, so a full
        // fade takes about 2 s, twice the duration.
        switch(this.state)
        {
            case eTransitionState.TRANSITIONING_IN:

                if (shouldShow)
                {
                    this.timer += Time.deltaTime * 0.5f;
                }
                else if(!shouldShow)
                {
                    // Reversing sets the timer to duration, so alpha jumps to the curve's end
                    // value instead of fading out from the current alpha.
                    this.state = eTransitionState.TRANSITIONING_OUT;
                    this.timer = this.duration;
                }

                break;

            case eTransitionState.TRANSITIONING_OUT:

                if (shouldShow)
                {
                    this.state = eTransitionState.TRANSITIONING_IN;
                    this.timer = 0;
                }
                else if (!shouldShow)
                {
                    this.timer -= Time.deltaTime * 0.5f;
                }

                break;

            case eTransitionState.IN:

                if(!shouldShow)
                {
                    this.state = eTransitionState.TRANSITIONING_OUT;
                    this.timer = this.duration;
                }

                break;

            case eTransitionState.OUT:

                if(shouldShow)
                {
                    this.state = eTransitionState.TRANSITIONING_IN;
                    this.timer = 0;
                }

                break;
        }

        // SetAlpha must run first because IsFadeFinished reads the widget alpha to settle into IN
        // or OUT.
        SetAlpha();
        IsFadeFinished();
    }

    private void SetAlpha()
    {
        if(IsFading())
        {
            float normalisedTime = this.timer / this.duration;
            // Mathf.Lerp clamps its input to 0..1, so curve values outside that range clip to
            // fully hidden or fully shown.
            float alpha = Mathf.Lerp(0, 1, this.curve.Evaluate(normalisedTime));
            this.widget.alpha = alpha;
        }
    }

    private void IsFadeFinished()
    {
        // A fade ends only when alpha reaches 1 or 0; the timer itself is not clamped, so the
        // curve's end values decide when.
        if(this.widget.alpha >= 1 && this.state == eTransitionState.TRANSITIONING_IN)
        {
            this.state = eTransitionState.IN;
        }
        else if(this.widget.alpha <= 0 && this.state == eTransitionState.TRANSITIONING_OUT)
        {
            this.state = eTransitionState.OUT;
        }
    }

    private bool IsFading()
    {
        if(this.state == eTransitionState.TRANSITIONING_IN || this.state == eTransitionState.TRANSITIONING_OUT)
        {
            return true;
        }

        return false;
    }

    private void UpdateZoomLapsedTimer()
    {
        // Reset by every zoom callback, so this passes waitDuration only after that long with no
        // zoom.
        this.zoomWaitTimer += Time.deltaTime;

        if(this.zoomWaitTimer > this.waitDuration && this.zoomStatus == eZoomStatus.ZOOMING)
        {
            this.zoomStatus = eZoomStatus.NOT_ZOOMING;

            // The stop event fires only if the gesture changed the zoom or started away from the
            // zoom limits.
            if(this.shouldTriggerSound)
            {
                this.stopZoomEvent.Trigger();                
            }           
        }
    }

    /// <summary>
    /// On the first callback of a gesture this records the starting zoom, raises startZoomEvent and
    /// clears the sound flag; every callback then re-checks whether the stop sound is earned.
    /// </summary>
    private void HandleZoomEvent(DrawingZoomableInfo zInfo)
    {
        if(zoomStatus == eZoomStatus.NOT_ZOOMING)
        {
            this.startedZoom = zInfo.PreviouslyDisplayedZoom;
            this.startZoomEvent.Trigger();
            this.zoomStatus = eZoomStatus.ZOOMING;
            this.shouldTriggerSound = false;
        }

        //The ZoomWithConditionAppliedEvent is also sent out when the screen is opened,
        //we don't want to play the sound in that situation.
        //We also don't want to play the zoom out sound when we hit max zoom.
        if(zoomStatus == eZoomStatus.ZOOMING)
        {
            // Example: a gesture starting at 1.0 and now at 1.5 enables the stop sound; one that
            // starts at MaxZoom and stays there never does.
            if(this.startedZoom != zInfo.CurrentlyDisplayedZoom)
            {
                this.shouldTriggerSound = true;
            }
            else if(this.startedZoom != this.zoomableContainer.MaxZoom && this.startedZoom != this.zoomableContainer.MinZoom)
            {
                this.shouldTriggerSound = true;
            }
        }
        
        this.shown = true;
        // Resetting here makes the stop event wait waitDuration after the last zoom callback, not
        // the first.
        this.zoomWaitTimer = 0;
    }

    private bool ShouldShow()
    {
        // A non-drawing activity gives false; guiScreenState is used without a null check, so the
        // current screen must be a TransitioningGuiScreenState.
        DrawingActivityState activityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
        TransitioningGuiScreenState guiScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;

        //If the current has not been viewed, the Current tool is set to pan, is not mid transition and the screen is showing the straigtened tools
        if (activityState != null && activityState.ToolState.CurrentTool == eDrawingToolType.PAN && this.shown == false && guiScreenState.IsMidTransition == false && currentConfirmationMode == eDrawingScreenConfirmationAreaMode.SHOWING_TOOLS)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Listeners go on all three containers whatever the intent; widget must be found here because
    /// BeforeFirstRefresh sets its alpha.
    /// </summary>
    private void Awake()
    {
        this.ugcZoomableContainer.ZoomWithConditionAppliedEvent.RegisterListener(this.HandleZoomEvent);
        this.partyGameDrawingNoTicketZoomableContainer.ZoomWithConditionAppliedEvent.RegisterListener(this.HandleZoomEvent);
        this.partyGameDrawingZoomableContainer.ZoomWithConditionAppliedEvent.RegisterListener(this.HandleZoomEvent);
        this.widget = GetComponent<UIWidget>();
    }
}

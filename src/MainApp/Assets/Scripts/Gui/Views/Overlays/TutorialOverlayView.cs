/*
 * Tutorial overlay that picks one area view per refresh by mapping the tutorial type to a template
 * type and matching VisualType. It drives the info button container and the shared container
 * alongside that area view. Every area view's close events are re-broadcast as the overlay's own,
 * for the relayer to forward. PrepareForDeviceType must run before BeforeFirstRefresh, because
 * that is where infoButtonContainer is found. While the screen transitions out, only the active
 * area keeps refreshing.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialOverlayView : GuiTransitioningOverlayView<TutorialOverlayState>
{
    #region Properties
	public override bool IsBlockingInteractionBelow
	{
		get
		{
			TutorialOverlayState state = ObtainState();

			// A missing state counts as not blocking; only OPEN and CLOSING block input to what
			// lies below.
			return state != null && (state.TutorialMode == eTutorialVisualMode.OPEN || state.TutorialMode == eTutorialVisualMode.CLOSING);
		}
	}

    public override eGuiOverlayType OverlayType
    {
        get
        {
            return eGuiOverlayType.TUTORIAL;
        }
    }

	/// <summary>
	/// Each entry is matched by VisualType, so the list needs one area per template type that
	/// GetVisualType can return.
	/// </summary>
	[SerializeField]
	private List<TutorialAreaView> tutorialAreaView;

	[SerializeField]
	private TutorialSharedAreaView sharedContainer;

	private TutorialOverlayButtonContainer infoButtonContainer;

	private WrappedEvent closeEvent = new WrappedEvent();
	public IListenableEvent CloseEvent
	{
		get
		{
			return this.closeEvent;
		}
	}

	protected WrappedEvent completedCloseEvent = new WrappedEvent();
	public IListenableEvent CompletedCloseEvent
	{
		get
		{
			return this.completedCloseEvent;
		}
	}

	public override void PrepareForDeviceType(eDeviceType zDeviceType)
	{
		base.PrepareForDeviceType(zDeviceType);

		this.EnsureChildFound(ref this.infoButtonContainer);
		this.infoButtonContainer.gameObject.EnsureActive(true);
	}

	protected override void Awake()
	{
		// Listeners are attached before base.Awake. Each area's close events trigger this
		// overlay's events, so one subscription here covers all areas.
		for (int i = 0; i < this.tutorialAreaView.Count; i++)
		{
			TutorialAreaView areaView = this.tutorialAreaView[i];

			areaView.CloseEvent.RegisterListener(this.closeEvent.Trigger);
			areaView.CompletedCloseEvent.RegisterListener(this.completedCloseEvent.Trigger);
		}

		base.Awake();
	}

    public override void BeforeFirstRefresh()
    {
		for (int i = 0; i < this.tutorialAreaView.Count; i += 1)
		{
			this.tutorialAreaView[i].BeforeFirstRefresh();
		}

		this.sharedContainer.BeforeFirstRefresh();
		this.infoButtonContainer.BeforeFirstRefresh();

        // The button container gets its first refresh from the tutorial overlay state in the
        // container, not from a parameter, before the base first refresh runs.
        TutorialOverlayState overlayState = StateManager.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.TUTORIAL) as TutorialOverlayState;

        this.infoButtonContainer.RefreshView(overlayState.TutorialMode, overlayState.TutorialType, overlayState.AutoOpened);

        base.BeforeFirstRefresh();
    }

    public override void RefreshView(TutorialOverlayState zOverlayState)
    {
		TransitioningGuiScreenState screenState = StateManager.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;

		// While the overlay is mid-transition, only the base refresh runs; areas, the shared
		// container and the buttons are left untouched.
		if(zOverlayState.IsMidTransition)
		{
			base.RefreshView(zOverlayState);
			return;
		}

        eTutorialTemplateType currentVisualType = GetVisualType(zOverlayState.TutorialType);
		// When the current screen is transitioning out, only the current area is refreshed, so its
		// closing sequence keeps advancing. The button container and shared container are skipped.
		if(screenState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT)
		{
			TutorialAreaView areaView = this.tutorialAreaView.Find(x => x.VisualType == currentVisualType);
			areaView.RefreshView(zOverlayState.InstructionIndex, zOverlayState.TutorialMode, zOverlayState.TutorialType);

			base.RefreshView(zOverlayState);
			return;
		}


		// Normal order: buttons, then the shared container, then the current area, then the base.
		this.infoButtonContainer.RefreshView(zOverlayState.TutorialMode, zOverlayState.TutorialType, zOverlayState.AutoOpened);

		this.sharedContainer.RefreshView(currentVisualType, zOverlayState.TutorialMode, zOverlayState.TutorialType);
		TutorialAreaView currentArea = this.tutorialAreaView.Find(x => x.VisualType == currentVisualType);
        currentArea.RefreshView(zOverlayState.InstructionIndex, zOverlayState.TutorialMode, zOverlayState.TutorialType);

        base.RefreshView(zOverlayState);
    }

    /// <summary>
    /// Maps four tutorial types to their own templates; every other type goes to PLAIN_TEXT. For
    /// example, FLICK_CONFIRM_SEND maps to PLAIN_TEXT and is shown by PlainTextTutorialAreaView.
    /// </summary>
    private eTutorialTemplateType GetVisualType(eTutorialType zType)
    {
        switch (zType)
        {
            case eTutorialType.DRAWING:
                {
                    return eTutorialTemplateType.DRAWING;
                }
            case eTutorialType.CHAT_OPEN:
                {
                    return eTutorialTemplateType.CHAT_OPEN;
                }
            case eTutorialType.CHAT_BAR:
                {
                    return eTutorialTemplateType.CHAT_BAR;
                }
            case eTutorialType.CREATE_HUB:
                {
                    return eTutorialTemplateType.CREATE_HUB;
                }
            default:
                {
                    return eTutorialTemplateType.PLAIN_TEXT;
                }
        }
    }
    #endregion
}

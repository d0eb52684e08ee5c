/*
 * Plays the visual feedback of the hold-to-start button and raises StartEvent once the fill is
 * done. Fill events from StartGameFillView are re-raised through this view's own events, and fill
 * completion also begins filledSequence and disables the button. Each refresh compares the given
 * proportion with effectsPropLimit. Past that limit, an effects timer grows while the fill rises
 * and shrinks while it falls. The timer's ratio to effectsDuration drives the text fade, overlay
 * alpha and outer-circle colour curves. StartEvent fires once per reset when filledSequence
 * finishes.
 */
using UnityEngine;

public class StartGameButtonView : MonoBehaviour
{
	[SerializeField]
	private StartGameFillView fillController;

	[SerializeField]
	private UILabel textLabel;

	[SerializeField]
	private UIWidget textContainer;

	[SerializeField]
	private AnimationCurve textFadeCurve;

	[SerializeField]
	private UIWidget overlaySprite;

	[SerializeField]
	private AnimationCurve overlayCurve;

	[SerializeField]
	private UIWidget outerCircleSprite;

	[SerializeField]
	private AnimationCurve outerCircleCurve;

	[SerializeField]
	private Color outerCircleFlash;

	[SerializeField]
	private Color startingCircleColour;

	[SerializeField]
	private Sequence filledSequence;

	[SerializeField]
	private GuiSimpleButtonView startButton;

	/// <summary>
	/// Fill proportion at which the effects start.
	/// </summary>
	[SerializeField]
	private float effectsPropLimit = 0.75f;

	private float previousProp;

	/// <summary>
	/// Seconds of effects time built up past the limit. Once positive, effects keep updating even
	/// below the limit until it falls back to zero or less.
	/// </summary>
	private float effectsTimer;

	private float effectsDuration;

	private bool startEventTriggered;

	protected WrappedEvent startEvent = new WrappedEvent();

	protected WrappedEvent<float> fillUpdateProportionEvent = new WrappedEvent<float>();

	protected WrappedEvent fillNotPressedEvent = new WrappedEvent();

	protected WrappedEvent fillCompleteEvent = new WrappedEvent();

	public IListenableEvent StartEvent
	{
		get
		{
			return startEvent;
		}
	}

	public IListenableEvent<float> FillUpdateProportionEvent
	{
		get
		{
			return fillUpdateProportionEvent;
		}
	}

	public IListenableEvent FillNotPressedEvent
	{
		get
		{
			return fillNotPressedEvent;
		}
	}

	public IListenableEvent FillCompleteEvent
	{
		get
		{
			return fillCompleteEvent;
		}
	}

	public void BeforeFirstRefresh()
	{
		fillController.BeforeFirstRefreshView();
		// The effects timer divided by this gives the curve time. Example: 0.5 seconds into a
		// 2-second remainder evaluates the curves at 0.25.
		effectsDuration = fillController.DurationLeftAtProportion(effectsPropLimit);
		Reset();
	}

	public void RefreshView(float zFillProp)
	{
		fillController.RefreshView();
		RefreshEffects(zFillProp);
	}

	private void RefreshEffects(float zFillProp)
	{
		float num = zFillProp;
		// Below the limit with no time built up, the effects stay idle and only the proportion is
		// recorded, so the next comparison has a baseline.
		if (num < effectsPropLimit && effectsTimer <= 0f)
		{
			previousProp = num;
			return;
		}
		// A falling proportion counts the timer down, which unwinds the effects along the same
		// curves.
		if (num < previousProp)
		{
			effectsTimer -= Time.deltaTime;
		}
		else
		{
			effectsTimer += Time.deltaTime;
		}
		previousProp = num;
		float zProp = effectsTimer / effectsDuration;
		RefreshText(zProp);
		RefreshOverlay(zProp);
		RefreshOuterCircle(zProp);
		RefreshSequence();
	}

	private void RefreshText(float zProp)
	{
		float alpha = textFadeCurve.Evaluate(zProp);
		textContainer.alpha = alpha;
	}

	private void RefreshOverlay(float zProp)
	{
		float alpha = overlayCurve.Evaluate(zProp);
		overlaySprite.alpha = alpha;
	}

	private void RefreshOuterCircle(float zProp)
	{
		float time = outerCircleCurve.Evaluate(zProp);
		Color color = Color.Lerp(startingCircleColour, outerCircleFlash, time);
		outerCircleSprite.color = color;
	}

	private void RefreshSequence()
	{
		if (filledSequence.IsRunning)
		{
			filledSequence.Advance(Time.deltaTime);
		}
		// startEventTriggered limits StartEvent to a single trigger until Reset runs.
		if (filledSequence.HasFinished && !startEventTriggered)
		{
			startEvent.Trigger();
			startEventTriggered = true;
		}
	}

	private void Reset()
	{
		textLabel.alpha = 1f;
		textContainer.alpha = 0f;
		overlaySprite.alpha = 0f;
		outerCircleSprite.color = startingCircleColour;
		effectsTimer = 0f;
		startEventTriggered = false;
		filledSequence.Reset();
		// Re-enabled here because fill completion disables the button.
		startButton.EnableInteractivity();
	}

	private void HandleFillCompleteEvent()
	{
		filledSequence.Begin();
		fillCompleteEvent.Trigger();
		startButton.DisableInteractivity();
	}

	protected void Awake()
	{
		// Wired in Awake so the fill controller's events reach listeners before any refresh runs.
		fillController.FillCompleteEvent.RegisterListener(HandleFillCompleteEvent);
		fillController.FillUpdateProportionEvent.RegisterListener(fillUpdateProportionEvent.Trigger);
		fillController.FillNotPressedEvent.RegisterListener(fillNotPressedEvent.Trigger);
	}
}

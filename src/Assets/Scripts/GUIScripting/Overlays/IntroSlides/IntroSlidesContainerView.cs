/*
 * Lays out the intro slides in a horizontal strip sized to the clipping panel, and follows slide
 * changes and drag state for the intro overlay. PrepareForDeviceType sizes the slides and barriers
 * before positioning them. PositionWidgets depends on that order because it reads the widths that
 * ResizeWidgets writes. RefreshView refreshes every slide and text, swaps slide texts when the
 * state's index changes, and raises FlickStarted or FlickStopped from the scroll view's momentum.
 */
using UnityEngine;

public class IntroSlidesContainerView : MonoBehaviour
{
	[SerializeField]
	private UIPanel viewPanel = null;

	[SerializeField]
	private IntroSlidesOverlayViewHelper helper = null;

	[SerializeField]
	private GuiScrollView scrollView = null;

	[SerializeField]
	private int barrierWidth = 50;

	[SerializeField]
	private int barrierFadeWidth = 80;

	/// <summary>
	/// Starts at -1, so a first RefreshView with any valid index counts as a slide change.
	/// </summary>
	private int currentSlide = -1;

	private WrappedEvent<FlickStartedEventArgs> flickStarted = new WrappedEvent<FlickStartedEventArgs>();
	private WrappedEvent<FlickStoppedEventArgs> flickStopped = new WrappedEvent<FlickStoppedEventArgs>();

	public IListenableEvent<FlickStartedEventArgs> FlickStarted { get { return flickStarted; } }
	
	public IListenableEvent<FlickStoppedEventArgs> FlickStopped { get { return flickStopped; } }

	public void PrepareForDeviceType()
	{
		helper.PrepareForDeviceType();
		ResizeWidgets();
		PositionWidgets();
	}

	public void RefreshView(IntroSlidesOverlayState zState)
	{
		foreach (var slide in helper.Slides)
		{
			slide.RefreshView();
		}

		foreach (var text in helper.Texts)
		{
			text.Value.RefreshView();
		}

		if (currentSlide != zState.CurrentSlideIndex)
		{
			helper.MakeTextGoAway(currentSlide);
			helper.MakeTextComeIn(zState.CurrentSlideIndex);

            currentSlide = zState.CurrentSlideIndex;
		}

		UpdateFlickHint(zState);
	}

	private void ResizeWidgets()
	{
		var panelSize = GetPanelSize();

		foreach (var slide in helper.Slides)
		{
			// Each slide spans the panel plus a fade margin on both sides; a 1024-wide panel with
			// barrierFadeWidth 80 gives 1184.
			slide.Width = (int)panelSize.x + (2 * barrierFadeWidth);
			slide.Height = (int)panelSize.y;
		}

		foreach (var barrier in helper.Barriers)
		{
			barrier.Width = barrierWidth;
			barrier.Height = (int)panelSize.y;
		}
	}

	private void PositionWidgets()
	{
		float slideWidth = helper.Slides[0].Width;
		float barrierWidth = helper.Barriers[0].Width;
		// Barriers and slides alternate, each centre half a slide plus half a barrier past the
		// previous one. With slide 1184 and barrier 50 the step is 617, so barrier 0 sits at -25,
		// slide 0 at 592 and barrier 1 at 1209. There must be at least as many barriers as slides.
		float incrementSize = (slideWidth / 2.0f) + (barrierWidth / 2.0f);
		Vector3 currentSlidePos = new Vector3(-barrierWidth / 2.0f, 0.0f);

		for (int index = 0; index < helper.Slides.Count; index++)
		{
			helper.Barriers[index].transform.localPosition = currentSlidePos;
			currentSlidePos.x += incrementSize;
			helper.Slides[index].transform.localPosition = currentSlidePos;
			currentSlidePos.x += incrementSize;
		}
	}

	private Vector3 GetPanelSize()
	{
		// The sides come back as left, top, right, bottom, in this transform's space.
		var sides = viewPanel.GetSides(transform);
		Vector3 left = sides[0]; 
		Vector3 right = sides[2];
		Vector3 top = sides[1];
		Vector3 bottom = sides[3];

		float width = right.x - left.x;
		float height = top.y - bottom.y;

		return new Vector3(width, height);
	}

	private void UpdateFlickHint(IntroSlidesOverlayState zOverlayState)
	{
		if (zOverlayState.IsMidTransition)
		{
			return;
		}

		var isDragging = scrollView.currentMomentum.magnitude > Mathf.Epsilon;

		var gui = StateManager.Instance.AppState.GuiState;
		var container = gui.OverlayStateContainer;

		var fueFlickOverlay = container.IsOverlayOpen(eGuiOverlayType.SLIDE_TO_CONFIRM);

		var isDone = !isDragging;

		// Started is raised while dragging with the SLIDE_TO_CONFIRM overlay open. Stopped,
		// carrying the flick tutorial setup, is raised when the strip is still and that overlay is
		// closed. The other two combinations raise nothing.
		if (!isDone && fueFlickOverlay)
		{
			flickStarted.Trigger(new FlickStartedEventArgs());
		}
		else if (isDone && !fueFlickOverlay)
		{
			var args = new FlickTutorialOverlayConstruction();
			args.type = eFlickTutorialBackgroundType.OVERLAY;
			args.overlayType = eGuiOverlayType.INTRO_SLIDES;
			args.manipulateBG = true;
			flickStopped.Trigger(new FlickStoppedEventArgs(args));
		}
	}
}

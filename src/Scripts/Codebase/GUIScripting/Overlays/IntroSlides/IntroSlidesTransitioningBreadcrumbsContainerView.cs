/*
 * Fades the transitioning breadcrumbs as the strip is dragged past the last visible slide. Once
 * that slide or the last slide is reached, PositionSetup records the slide's resting x and that x
 * plus one slide width. LerpAlpha sets alpha from the curve at the fraction of that span covered.
 * BeforeFirstRefresh clears the record so it is taken again.
 */
using UnityEngine;

public class IntroSlidesOverlayTransitioningBreadcrumbContainerView : MonoBehaviour
{
	private const float ALPHA_LIMIT = 0.95f;

	[SerializeField]
	private GuiScrollView scrollView;

	[SerializeField]
	private IntroSlidesOverlayViewHelper helper;

	[SerializeField]
	private UIWidget transitioningContainer;

	[SerializeField]
	private AnimationCurve curve;

	private Vector3 slidesPos;
	private Vector3 endPos;

	private bool positionsSet;

	public void BeforeFirstRefresh()
	{
		positionsSet = false;
	}

	public void RefreshView(int zCurrentIndex)
	{
		var lastVisibleSlideReached = helper.ReachedLastVisibleSlide(zCurrentIndex);
		var slideToTransitionToReached = helper.ReachedLastSlide(zCurrentIndex);
		var validSlideReached = lastVisibleSlideReached || slideToTransitionToReached;

		if (validSlideReached && !positionsSet)
		{
			PositionSetup(zCurrentIndex);
		}

		var region1 = scrollView.isDragging && validSlideReached;
		var region2 = !scrollView.isDragging && validSlideReached;

		if (region1)
		{
			// While dragging, negative momentum always updates alpha, positive momentum does so
			// only while alpha is below 0.95, and zero leaves alpha alone. When not dragging,
			// alpha always follows the position.
			if (scrollView.currentMomentum.normalized.x < 0)
			{
				LerpAlpha();
			}
			else if (scrollView.currentMomentum.normalized.x > 0 && 
					 transitioningContainer.alpha < ALPHA_LIMIT)
			{
				LerpAlpha();
			}
		}
		else if (region2)
		{
			LerpAlpha();
		}
	}

	private void PositionSetup(int zCurrentIndex)
	{
		slidesPos = -helper.GetSlidePos(zCurrentIndex);

		var slideWidth = helper.Slides[zCurrentIndex].Width;
		endPos = slidesPos;
		endPos.x += slideWidth;

		positionsSet = true;
	}

	private void LerpAlpha()
	{
		if (scrollView.transform.localPosition.x > slidesPos.x)
		{
			return;
		}

		// With slidesPos.x at -2000 and a 1184-wide slide, endPos.x is -816. A strip at -2592
		// gives -592/1184, and its absolute value, 0.5, is passed to the curve.
		var distance = (scrollView.transform.localPosition.x - slidesPos.x) / (endPos.x - slidesPos.x);
		distance = Mathf.Abs(distance);
		transitioningContainer.alpha = curve.Evaluate(distance);
	}
}

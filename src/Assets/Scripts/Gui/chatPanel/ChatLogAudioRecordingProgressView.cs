/*
 * Draws recording progress as a bar inside this widget. Each frame while recording, the recorder's
 * progress proportion is mapped to an x position between the widget's padded ends, and that
 * position sets the fill of the left cap sprite, the width of the scaling middle widget and the
 * fill of the right cap sprite. All ends are measured in this widget's local space so the three
 * parts line up. Reset empties all three and hides the middle widget.
 */
using UnityEngine;

public class ChatLogAudioRecordingProgressView : MonoBehaviour
{
	private const int	WIDGET_PADDING = 4;

	[SerializeField]
	private UIWidget		scalingWidget;
	
	[SerializeField]
	private UIWidget		fullSizeWidget;
		
	[SerializeField]
	private UISprite		chavvyStartBit;
	
	[SerializeField]
	private UISprite		chavvyEndBit;

	private UIWidget		myWidget;

	private void	Start()
	{
		this.myWidget	= this.GetComponent<UIWidget>();
	}

	public void	Reset()
	{
		this.scalingWidget.width = 0;
		this.scalingWidget.gameObject.EnsureActive(false);
		this.chavvyEndBit.fillAmount = 0f;
		this.chavvyStartBit.fillAmount = 0f;
	}
	
	public void	Update()
	{
		if(!SingletonMonoBehaviour<SoundRecorder>.Instance.IsRecording())
		{
			return;
		}

		// The collider is resized every frame while recording.
		this.myWidget.ResizeCollider();

		float	proportion = SingletonMonoBehaviour<SoundRecorder>.Instance.GetCurrentRecordingProportionalProgress();

		this.RefreshFillingBar(proportion);
	}

	private void	RefreshFillingBar(float zProportion)
	{
		float	leftX, rightX;

		MeasureWidgetEndsRelativeTo(this.myWidget, this.myWidget.cachedTransform, out leftX, out rightX);
		// Both ends are inset by the padding so the fill stays inside the border; e.g. ends at
		// -100 and 100 become -96 and 96, and a proportion of 0.5 puts the fill end at 0.
		leftX += WIDGET_PADDING;
		rightX -= WIDGET_PADDING;

		float	fillEndX = Mathf.Lerp(leftX, rightX, zProportion);

		this.RefreshLeftCapFill(fillEndX);
		this.RefreshBarFill(fillEndX);
		this.RefreshRightCapFill(fillEndX);
	}
	
	private void	RefreshLeftCapFill(float zFillEndX)
	{
		float	leftX, rightX;

		MeasureWidgetEndsRelativeTo(this.chavvyStartBit, this.myWidget.cachedTransform, out leftX, out rightX);

		// InverseLerp clamps, so the cap is empty while the fill end is left of it and full once
		// the end passes its right edge.
		float	fillAmount = Mathf.InverseLerp(leftX, rightX, zFillEndX);

		this.chavvyStartBit.fillAmount = fillAmount;
	}
	
	private void	RefreshRightCapFill(float zFillEndX)
	{
		float	leftX, rightX;

		MeasureWidgetEndsRelativeTo(this.chavvyEndBit, this.myWidget.cachedTransform, out leftX, out rightX);

		float	fillAmount = Mathf.InverseLerp(leftX, rightX, zFillEndX);

		this.chavvyEndBit.fillAmount = fillAmount;
	}
	
	private void	RefreshBarFill(float zFillEndX)
	{
		float	leftX, rightX;

		MeasureWidgetEndsRelativeTo(this.fullSizeWidget, this.myWidget.cachedTransform, out leftX, out rightX);
		// The padding is added back before the ratio is taken, so the middle bar reaches four
		// units past the fill point.
		zFillEndX += WIDGET_PADDING;

		float	fillAmount = Mathf.InverseLerp(leftX, rightX, zFillEndX);
		int	width = Mathf.CeilToInt(fillAmount * this.fullSizeWidget.width);
		this.scalingWidget.width = width;
		// The middle bar stays hidden until it is wider than twice the padding, 8 units.
		this.scalingWidget.gameObject.EnsureActive(width > (WIDGET_PADDING * 2));
	}

	private void	MeasureWidgetEndsRelativeTo(UIWidget zWidget, Transform zRelativeTo,
												out float zLeftX, out float zRightX)
	{
		Vector2	pivotOffset = zWidget.pivotOffset;
		
		// Ends come from the pivot: with pivot x 0.5 and width 200 the local ends are -100 and
		// 100, taken at mid-height, turned into world space, then into zRelativeTo's space when
		// one is given, else world x is returned.
		float	leftX = -pivotOffset.x * zWidget.width;
		float	rightX = (1f - pivotOffset.x) * zWidget.width;

		float	bottomY = -pivotOffset.y * zWidget.height;
		float	topY = bottomY + zWidget.height;
		float	middleY = (bottomY + topY) * 0.5f;

		Vector3	leftPosition = zWidget.cachedTransform.TransformPoint(leftX, middleY, 0f);
		Vector3	rightPosition = zWidget.cachedTransform.TransformPoint(rightX, middleY, 0f);

		if(zRelativeTo != null)
		{
			leftPosition = zRelativeTo.InverseTransformPoint(leftPosition);
			rightPosition = zRelativeTo.InverseTransformPoint(rightPosition);
		}

		zLeftX = leftPosition.x;
		zRightX = rightPosition.x;
	}
}

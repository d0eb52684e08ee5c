/*
 * Raises OnScrollUpdated after every scroll bar update. It can also lower the top of the content
 * bounds to an override transform's y, converted into this view's local space.
 */
using UnityEngine;

public class GuiScrollView : UIScrollView
{
	[SerializeField]
	private Transform boundsTopOverride;

	private WrappedEvent scrollUpdated = new WrappedEvent();
	public IListenableEvent OnScrollUpdated
	{
		get { return scrollUpdated; }
	}

	public override void UpdateScrollbars (bool recalculateBounds)
	{
		base.UpdateScrollbars(recalculateBounds);

		scrollUpdated.Trigger();
	}

	protected override Bounds CalculateBounds()
	{
		Bounds bounds = base.CalculateBounds();

		if (boundsTopOverride != null)
		{
			Vector3 boundsTopPosition;
			// A direct child's localPosition is already in this space. Any other transform has its
			// world position converted.
			if (boundsTopOverride.parent != transform)
			{
				Vector3 worldSpaceTopPosition = boundsTopOverride.position;
				boundsTopPosition = transform.InverseTransformPoint(worldSpaceTopPosition);
			}
			else
			{
				boundsTopPosition = boundsTopOverride.localPosition;
			}
			Vector3 maxBoundPosition = bounds.max;
			float topLocalPosition = boundsTopPosition.y;
			// The top can only be lowered, never raised. For example, a bounds max y of 200 and an
			// override at 150 gives 150, while an override at 250 leaves it at 200.
			maxBoundPosition.y = Mathf.Min(maxBoundPosition.y, topLocalPosition);
			bounds.max = maxBoundPosition;
		}

		return bounds;
	}
}

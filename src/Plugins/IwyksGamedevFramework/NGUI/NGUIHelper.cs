/*
 * Converts an NGUI widget's bounds into a screen-space Rect through UICamera.mainCamera.
 */
using UnityEngine;

public static class NGUIHelper
{
	public static Rect MeasureScreenRect(UIWidget zWidget)
	{
		var o = zWidget.transform;
		var bounds = zWidget.CalculateBounds();
		var min = bounds.min;
		var max = bounds.max;
		// The bounds are in the widget's local space. TransformPoint moves them to world space
		// before the camera projects them to screen.
		var startV = o.TransformPoint(min);
		var endV = o.TransformPoint(max);
		var startPos = UICamera.mainCamera.WorldToScreenPoint(startV);
		var endPos = UICamera.mainCamera.WorldToScreenPoint(endV);
		// The Rect starts at the projected min corner, and its size is the max corner minus the
		// min corner.
		return new Rect(startPos.x, startPos.y, endPos.x - startPos.x, endPos.y - startPos.y);
	}
}

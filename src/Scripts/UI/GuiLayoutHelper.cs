/*
 * Measures NGUI panels: a panel's world-space rectangle from its corners 0 and 2, and a
 * full-screen panel's width between its sides 0 and 2, relative to a given transform.
 */
using UnityEngine;

public static class GuiLayoutHelper
{
	
	public static Rect MeasurePanelRect(UIPanel zPanel)
	{
		Rect b = new Rect();
		
		
		
		// A null panel yields an empty Rect, and the absolute values keep the size positive
		// whichever way the axes point.
		if (zPanel != null)
		{
			Vector3 v1 = zPanel.localCorners[0];
			Vector3 v2 = zPanel.localCorners[2];
			Vector3 vWorldSpaceV1 = zPanel.transform.TransformPoint(v1);
			Vector3 vWorldSpaceV2 = zPanel.transform.TransformPoint(v2);
			float width = Mathf.Abs(vWorldSpaceV2.x - vWorldSpaceV1.x);
			float height = Mathf.Abs(vWorldSpaceV2.y - vWorldSpaceV1.y);
			
			b.Set(vWorldSpaceV1.x, vWorldSpaceV1.y, width, height);
		}
		return b;
	}
	
	
	public static float MeasureScreenWidth(UIPanel zFullScreenPanel, Transform zRelativeTo)
	{
		
		
		
		
		if (zFullScreenPanel != null)
		{
			
			
			
			Vector3[] sides = zFullScreenPanel.GetSides(zRelativeTo);
			
			
			Vector3 v1 = sides[0];
			Vector3 v2 = sides[2];
			
			float width = v2.x - v1.x;
			return width;
		}
		return 0;
	}
}

/*
 * Centres one child layout element on this element's origin along the enabled axes, and reports
 * the child's corners in this transform's space as its own bounds. Each layout pass lays the child
 * out first, then shifts it so the midpoint of its bounds lands at zero.
 */
using UnityEngine;

///<summary>
/// This element simply centralises a child element.<br></br>
/// You can choose whether only vertical or horizontal centralisation will occur.
///</summary>
public class LayoutCentralisingElement : GuiLayoutElement
{
	
	// EXPOSED MEMBERS
	
	[SerializeField] private GuiLayoutElement child;
	
	[SerializeField] private bool horizontal = true;
	[SerializeField] private bool vertical = true;


	// PROPERTIES
	
	public override Vector2 LocalMinCorner
	{
		get
		{
			return child.GetMinCorner(CachedTransform);
		}
	}
	
	
	public override Vector2 LocalMaxCorner
	{
		get
		{
			return child.GetMaxCorner(CachedTransform);
		}
	}

	protected override void PerformLayoutRefresh(bool zOnlyPerformOnChildrenIfDirty)
	{
		base.PerformLayoutRefresh(zOnlyPerformOnChildrenIfDirty);

		child.RefreshLayout(zOnlyPerformOnChildrenIfDirty);
		
		
		// Example: the child spans x from 10 to 30, so the centre is 20; the child moves 20 left
		// and then spans -10 to 10.
		Vector2 localCenter = (LocalMinCorner + LocalMaxCorner) / 2;
		
		
		
		Vector3 newLocalPosition = child.CachedTransform.localPosition;
		
		if (horizontal)
		{
			newLocalPosition.x -= localCenter.x;
		}
		if (vertical)
		{
			newLocalPosition.y -= localCenter.y;
		}
		
		child.SetPosition(newLocalPosition);
	}

	public override bool IsConsideredDirtySinceLastLayout
	{
		get
		{
			return base.IsConsideredDirtySinceLastLayout || child.IsConsideredDirtySinceLastLayout;
		}
	}
}

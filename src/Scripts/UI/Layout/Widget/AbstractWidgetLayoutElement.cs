using UnityEngine;

/// <summary>
/// Base class for layout elements backed by a UIWidget. Subclasses only decide where that widget
/// comes from.
/// </summary>
public abstract class AbstractWidgetLayoutElement : GuiLayoutElement
{

	protected abstract UIWidget Widget
	{
		get;
	}
	
	public override float LocalWidth
	{
		get
		{
			return Widget.width;
		}
	}

	public override float LocalHeight
	{
		get
		{
			return Widget.height;
		}
	}

	public override Vector2 LocalMinCorner
	{
		get
		{
			// Corners 0 and 2 are the opposite corners of the widget in its local space.
			return Widget.localCorners[0];
		}
	}

	public override Vector2 LocalMaxCorner
	{
		get
		{
			return Widget.localCorners[2];
		}
	}

	public Vector3 [] GetWidgetsWorldCorners()
	{
		return Widget.worldCorners;
	}

	///<summary>
	/// If you provide a float to this function, it will truncate it to an integer and set the width to that.<br></br>
	/// Also see <see cref="SetWidth(int)"/>.
	///</summary>
	public void SetWidth(float zWidth)
	{
		// from here to avoid the strict-compiler flags for implicit type conversions.
		SetWidth(Mathf.FloorToInt(zWidth));
	}
	
	///<summary>
	/// Sets the width of this UIWidget based on pixel numbers. Always use integers.
	///</summary>
	public void SetWidth(int zWidth)
	{
		// Flags dirty only on a real change, so setting the same size again causes no relayout.
		// Note that SetWidth(10.7f) floors to 10.
		if (Widget.width != zWidth)
		{
			Widget.width = zWidth;
			FlagAsDirtySinceLastLayout();
		}
	}
	
	///<summary>
	/// Sets the height of this UIWidget based on pixel numbers. Always use integers.
	///</summary>
	public void SetHeight(int zHeight)
	{
		if (Widget.height != zHeight)
		{
			Widget.height = zHeight;
			FlagAsDirtySinceLastLayout();
		}
	}
	
	///<summary>
	/// Sets the scale of this UIWidget so that it matches a specified width in pixels.<br></br>
	/// The widgets internal size is unaffected by this. Make sure you use <see cref="SetWidth(int)"/> prior to calling this
	/// with a matching width, lest you end up with fonts asking to draw at a resolution that is different from the one
	/// they have been told to draw at.
	///</summary>
	public virtual void SetScaleToMatchWidth(float zDesiredWidth)
	{
		// Uniform scale on all three axes. A widget 200 wide with a desired width of 100 gives a
		// scale of 0.5.
		float scale = zDesiredWidth / Widget.width;
		Vector3 scaleVector = new Vector3(scale, scale, scale);
		
		// Skips the dirty flag when the scale is unchanged.
		if (CachedTransform.localScale != scaleVector)
		{
			CachedTransform.localScale = scaleVector;
			FlagAsDirtySinceLastLayout();
		}
	}
}

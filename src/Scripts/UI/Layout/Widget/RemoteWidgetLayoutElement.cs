using UnityEngine;

/// <summary>
/// Associated with any <see cref="UIWidget"/> object in the project. Provides methods for quering pixel location, 
/// pixel sizes and information as well as manipulating size. Pixel locations are always relative to this object on draw.<br></br>
/// This class is expected to be used when referring to other widgets and setting their parameters in a code context.
/// The special variant of this class is the <see cref="WidgetLayoutElement"/> which is meant to describe the current
/// game object it is attached to.
/// </summary>
public class RemoteWidgetLayoutElement : AbstractWidgetLayoutElement
{
	
	// EXPOSED MEMBERS
	
	[SerializeField] private UIWidget widget;
	
	
	// PROPERTIES
	
	
	protected override UIWidget Widget
	{
		// The widget assigned in the inspector. It may sit on a different game object from this
		// element.
		get
		{
			return widget;
		}
	}
}

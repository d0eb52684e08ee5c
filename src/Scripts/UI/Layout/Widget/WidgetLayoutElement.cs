using UnityEngine;

/// <summary>
/// Associated with a <see cref="UIWidget"/> object that the is attached to the same game object.
/// Provides methods for quering pixel location, pixel sizes and information as well as manipulating 
/// size and positioning. Pixel locations are always relative to this object on draw.<br></br>
/// This class is expected to be used when to modify parameters on the current game object.
/// The other, remote, variant of this class is the <see cref="RemoteWidgetLayoutElement"/> which is meant to describe
/// any other object that is unaccessible or not currently attached. 
/// </summary>
[RequireComponent(typeof(UIWidget))]
public class WidgetLayoutElement : AbstractWidgetLayoutElement
{
	


	// MEMBERS
	private UIWidget widget;


	// PROPERTIES
	protected override UIWidget Widget
	{
		// Lazy lookup so the widget is also found when this is read before Awake has run.
		get
		{
			if (widget == null)
			{
				widget = GetComponent<UIWidget>();
			}

			return widget;
		}
	}
	
	// GAME LIFE CYCLE
	

	///<summary>
	/// Caches widget reference.
	///</summary>
	protected virtual void Awake()
	{
		// RequireComponent guarantees a UIWidget on this game object, so the lookup has a target.
		widget = GetComponent<UIWidget>();
	}
}

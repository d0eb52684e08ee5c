using UnityEngine;

/// <summary>
/// Simplist version of <see cref="GuiAutomaticLayoutList"/>.
/// Has no intelli-sorting of children based on hierarchy order. Simply takes the order from the editor and sticks to
/// it. Useful for prefabs. Looks basically the same as the other class.
/// </summary>
public class SimpleLayoutList : GuiAutomaticLayoutList
{
	


	
	/// <summary>
	/// Children register in sibling order at Awake only. Children without a GuiLayoutElement are
	/// skipped, and children added later are not registered.
	/// </summary>
	protected virtual void Awake()
	{
		
		
		
		// register children in the order they are found in. 
		
		for (int i = 0; i < CachedTransform.childCount; ++i)
		{
			
			Transform childTransform = CachedTransform.GetChild(i);
			
			GuiLayoutElement layoutElementChild = childTransform.GetComponent<GuiLayoutElement>();
			
			if (layoutElementChild != null)
			{
				RegisterChildElement(layoutElementChild);
			}
		}
	}
}

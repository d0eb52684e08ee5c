/*
 * Copies target's width and height onto widget every frame while anchoring is on. Anchor(false)
 * stops copying and keeps the last size.
 */
using UnityEngine;


public class DebugUIWidgetMimic : MonoBehaviour
{
	[SerializeField]
	private UIWidget widget;
	
	[SerializeField]
	private UIWidget target;
	
	
	private bool anchor = true;
	
	
	
	public void Anchor(bool zDoAnchor)
	{
		anchor = zDoAnchor;
	}
	
	private void Update()
	{
		if(anchor)
		{
			widget.width = target.width;
			widget.height = target.height;
		}
	}
}

/*
 * Marks a child object as the view for one popup mode chosen in the inspector, and lets the popup
 * toggle its GameObject.
 */
using UnityEngine;

public class DebugFullScreenPermissionsPopupSubView: MonoBehaviour
{
	[SerializeField]
	private DebugFullScreenPermissionsPopup.eMode mode;
	
	public DebugFullScreenPermissionsPopup.eMode Mode
	{
		get
		{
			return mode;
		}
	}

	public void EnsureActive(bool zActive)
	{
		gameObject.EnsureActive(zActive);
	}
}

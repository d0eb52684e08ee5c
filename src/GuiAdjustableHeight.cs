/*
 * On Awake, sets the widget's height and local y position from the serialized mobile or tablet
 * values, keeping x. Any other device type leaves both unchanged.
 */
using UnityEngine;

public class GuiAdjustableHeight : MonoBehaviour
{
	[SerializeField]
	private float mobileYPosition;
	
	[SerializeField]
	private float tabletYPosition;
	
	[SerializeField]
	private int mobileHeight;
	
	[SerializeField]
	private int tabletHeight;
	
	
	// Use this for initialization
	void Awake() 
	{
		// This needs a UIWidget on the same object, because the mobile and tablet branches
		// dereference it.
		UIWidget widget = GetComponent<UIWidget>();
		
		if (DeviceInformation.DeviceType == eDeviceType.MOBILE)
		{
			widget.height = mobileHeight;
			transform.localPosition = new Vector2(transform.localPosition.x, mobileYPosition);
		}
		else if (DeviceInformation.DeviceType == eDeviceType.TABLET)
		{
			widget.height = tabletHeight;
			transform.localPosition = new Vector2(transform.localPosition.x, tabletYPosition);
		}
	}
}

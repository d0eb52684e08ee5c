/*
 * Marks a view as meant for certain device types, listed in the inspector. An empty list makes
 * IsSupportedBy return false for every device.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuiViewDeviceSpecificContainer : MonoBehaviour
{
	[SerializeField]
	private List<eDeviceType> supportedDeviceTypes;
	
	public bool IsSupportedBy(eDeviceType zDeviceType)
	{
		return supportedDeviceTypes.Contains(zDeviceType);
	}
}

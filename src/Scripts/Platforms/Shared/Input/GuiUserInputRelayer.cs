/*
 * Holds serialized tablet, mobile and shared input collections; subclasses read the shared set
 * directly and the device-specific set chosen by the current device type.
 */
using UnityEngine;

public abstract class GuiUserInputRelayer<DeviceSpecificUserInputCollection, SharedUserInputsCollection> : GuiUserInputBroadcaster
{

	[SerializeField] private DeviceSpecificUserInputCollection tabletInputs;
	[SerializeField] private DeviceSpecificUserInputCollection mobileInputs;
	[SerializeField] private SharedUserInputsCollection sharedInputs;

	protected SharedUserInputsCollection SharedInputs
	{
		get
		{
			return sharedInputs;
		}
	}

	/// <summary>
	/// Any device type other than tablet falls back to the mobile inputs.
	/// </summary>
	protected DeviceSpecificUserInputCollection DeviceSpecificInputs
	{
		get
		{
			switch (DeviceInformation.DeviceType)
			{
				case eDeviceType.MOBILE:
					return mobileInputs;
				case eDeviceType.TABLET:
					return tabletInputs;
				default:
					return mobileInputs;
			}
		}
	}
}

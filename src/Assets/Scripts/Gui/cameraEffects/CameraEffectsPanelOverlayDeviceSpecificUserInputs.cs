using System;
using UnityEngine;

/// <summary>
/// Handle input for specific devices.
/// </summary>
[Serializable]
public class CameraEffectsPanelOverlayDeviceSpecificUserInputs
{
	/// <summary>
	/// Must be assigned, since the relayer subscribes to its clicks in Awake.
	/// </summary>
	[SerializeField]
	public CameraEffectsPanelOverlayButtonAreaView effectButtons;
}

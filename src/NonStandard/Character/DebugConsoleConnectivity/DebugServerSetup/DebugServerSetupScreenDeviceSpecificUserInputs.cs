using System;

/// <summary>
/// The generic relayer needs a type argument even when there are no device-specific inputs.
/// </summary>
[Serializable]
public class DebugServerSetupScreenDeviceSpecificUserInputs
{
	//empty class - this screen has no device specific inputs 
}

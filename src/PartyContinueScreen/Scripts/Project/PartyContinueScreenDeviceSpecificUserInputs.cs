/*
 * Empty serializable input group that fills the device-specific type slot of the party-continue
 * relayer.
 */
using System;

[Serializable]
public class PartyContinueScreenDeviceSpecificUserInputs
{
}

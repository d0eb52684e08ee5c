/*
 * Empty serializable holder for timer overlay inputs that differ by device type.
 */
using System;

[Serializable]
public class TimerDisplayOverlayDeviceSpecificUserInputs
{

}

/*
 * Empty serializable input groups that fill the flick test relayer's type parameters.
 */
using System;

[Serializable]
public class FlickTestScreenDeviceSpecificUserInputs
{
}

[Serializable]
public class FlickTestScreenSharedUserInputs
{
}

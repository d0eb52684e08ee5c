/*
 * Empty device-specific input set for the marketing screen.
 */
using System;

[Serializable]
public class MarketingScreenDeviceSpecificUserInputs
{ }

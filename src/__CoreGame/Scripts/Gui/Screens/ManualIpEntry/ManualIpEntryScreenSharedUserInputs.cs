/*
 * Empty shared input set; every input on this screen is device-specific.
 */
using System;
using UnityEngine;

[Serializable]
public class ManualIpEntryScreenSharedUserInputs
{ }

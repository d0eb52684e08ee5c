using System;
using UnityEngine;

/// <summary>
/// Handle input common across all devices.
/// </summary>
[Serializable]
public class CameraEffectsPanelOverlaySharedUserInputs
{
}

/*
 * Animated overlay state for the camera effects panel. It carries no data beyond its overlay type.
 */
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class CameraEffectsPanelOverlayState : TransitioningGuiOverlayState
{
    public CameraEffectsPanelOverlayState()
        : base(eGuiOverlayType.CAMERA_EFFECTS_PANEL)
    { }
}

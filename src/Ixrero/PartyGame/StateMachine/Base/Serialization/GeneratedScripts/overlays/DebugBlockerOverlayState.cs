/*
 * Animated overlay state for the debug blocker, with no data beyond its type.
 */
using Newtonsoft.Json;
using UnityEngine;

[JsonObject(MemberSerialization.OptIn)]
public class DebugBlockerOverlayState : TransitioningGuiOverlayState
{
    public DebugBlockerOverlayState()
        : base(eGuiOverlayType.DEBUG_BLOCKER)
    { }
}

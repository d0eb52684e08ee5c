using System;
using UnityEngine;

/// <summary>
/// Serializable so the pop-up view can be assigned in the inspector. The relayer subscribes to its
/// cancel and confirm events.
/// </summary>
[Serializable]
public class BinaryPopupOverlayDeviceSpecificUserInputs
{

    // EXPOSED MEMBERS

    ///<summary>
    /// Pop-up view emitting user feedback when pressing its confirm or cancel button.
    ///</summary>
    [SerializeField]
    public BinaryPopupView popupView;
}

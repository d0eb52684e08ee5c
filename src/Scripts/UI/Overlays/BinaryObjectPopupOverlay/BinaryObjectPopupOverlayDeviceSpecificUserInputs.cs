using System;
using UnityEngine;

/// <summary>
/// Serializable so both buttons can be assigned in the inspector. The relayer subscribes to both in
/// Awake, so both must be set.
/// </summary>
[Serializable]
public class BinaryObjectPopupOverlayDeviceSpecificUserInputs
{
    
    // EXPOSED MEMBERS
    
    ///<summary>
    /// User feedback emitted when pressing confirm button.
    ///</summary>
    [SerializeField]
    public BinaryObjectPopupConfirmButton confirmButton;

    ///<summary>
    /// User feedback emitted when pressing cancel button.
    ///</summary>
    [SerializeField]
    public GuiSimpleButtonView cancelButton;

   
}

/*
 * Serializable set of the photo screen's per-device buttons, marked NotNull, that the input
 * relayer subscribes to in Awake.
 */
using UnityEngine;
using JetBrains.Annotations;

[System.Serializable]
public class ProfilePortraitPhotoScreenDeviceSpecificUserInputs
{

    [SerializeField] [NotNull] public GuiSimpleButtonView captureButton;
    
    [SerializeField] [NotNull] public GuiSimpleButtonView effectsPanelButton;
    
    [SerializeField] [NotNull] public GuiSimpleButtonView confirmButton;
    
    [SerializeField] [NotNull] public GuiSimpleButtonView cancelPicButton;
}

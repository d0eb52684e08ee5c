/*
 * Serializable capture and effects-panel buttons that the quick-draw relayer subscribes to.
 */
using UnityEngine;
using JetBrains.Annotations;

[System.Serializable]
public class QuickDrawPhotoScreenDeviceSpecificUserInputs
{
    [SerializeField] [NotNull] public GuiSimpleButtonView captureButton;

    [SerializeField] [NotNull] public GuiSimpleButtonView effectsPanelButton;
}

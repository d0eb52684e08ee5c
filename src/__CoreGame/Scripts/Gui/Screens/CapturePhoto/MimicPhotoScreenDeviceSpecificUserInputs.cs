/*
 * Holds the inspector-assigned capture and effects panel buttons for the mimic photo screen.
 */
using System;
using UnityEngine;

[Serializable]
public class MimicPhotoScreenDeviceSpecificUserInputs
{
    [SerializeField]
    public GuiSimpleButtonView captureButton = null;

    [SerializeField]
    public GuiSimpleButtonView effectsPanelButton = null;
}

/*
 * Holds the inspector-assigned IP field and connect button that the relayer listens to.
 */
using System;
using UnityEngine;

[Serializable]
public class ManualIpEntryScreenDeviceSpecificUserInputs
{
    [SerializeField]
    public GuiInputFieldView ipInputField = null;

    [SerializeField]
    public GuiSimpleButtonView connectButton = null;
}

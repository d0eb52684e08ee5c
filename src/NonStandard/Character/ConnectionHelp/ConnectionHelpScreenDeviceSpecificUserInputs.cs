/*
 * Serializable holder for the two connection-help buttons that the relayer subscribes to in Awake.
 */
using System;
using UnityEngine;

[Serializable]
public class ConnectionHelpScreenDeviceSpecificUserInputs
{
    [SerializeField]
    public GuiSimpleButtonView enterIPAddressButton;
    [SerializeField]
    public GuiSimpleButtonView wifiDirectButton;
}

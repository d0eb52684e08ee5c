/*
 * Serializable holder for the name-entry screen's device-specific input, the confirmation button
 * the relayer listens to.
 */
using System;
using UnityEngine;

[Serializable]
public class NameEntryScreenDeviceSpecificUserInputs
{
	[SerializeField]
	public GuiSimpleButtonView confirmationButton;
}

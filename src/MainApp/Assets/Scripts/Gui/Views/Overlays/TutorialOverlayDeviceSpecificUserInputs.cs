/*
 * Serializable holder for the tutorial info button, an input that varies by device type.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialOverlayDeviceSpecificUserInputs
{
	[SerializeField]
	public GuiSimpleButtonView tutorialInfoButton;
}

/*
 * Serializable holder for the continue button and the tutorial overlay view it relays.
 */
using System;
using UnityEngine;

[Serializable]
public class TutorialOverlaySharedUserInputs
{
	[SerializeField]
	public GuiSimpleButtonView continueButton;
	
	[SerializeField]
	public TutorialOverlayView tutorialView;
}

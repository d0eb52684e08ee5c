/*
 * Serialized bundle of the per-device buttons (undo, undo-fail, colour, tool size, tool type and
 * confirm) that DrawingScreenUserInputRelayer subscribes to in Awake.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DrawingScreenDeviceSpecificUserInputs
{
	[SerializeField] public GuiSimpleButtonView undoButton;
	[SerializeField] public GuiSimpleButtonView undoFailButton;
	[SerializeField] public List<DrawingColourButton> colourButtons;
	[SerializeField] public List<DrawingToolSizeButton> toolSizeButtons;
	[SerializeField] public List<DrawingToolTypeButton> toolButtons;
	[SerializeField] public GuiSimpleButtonView confirmButton;
}

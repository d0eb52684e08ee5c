/*
 * Photo screen buttons, set per device layout. The relayer subscribes to each click, and cancel
 * raises a retake event.
 */
using System;
using UnityEngine;

[Serializable]
public class PassPlayTakePhotoScreenDeviceSpecificUserInputs
{
	[SerializeField]
	public GuiSimpleButtonView captureButton;
	[SerializeField]
	public GuiSimpleButtonView effectsPanelButton;
	[SerializeField]
	public GuiSimpleButtonView switchCameraButton;
	[SerializeField]
	public GuiSimpleButtonView confirmPicButton;
	[SerializeField]
  public GuiSimpleButtonView cancelButton;
}

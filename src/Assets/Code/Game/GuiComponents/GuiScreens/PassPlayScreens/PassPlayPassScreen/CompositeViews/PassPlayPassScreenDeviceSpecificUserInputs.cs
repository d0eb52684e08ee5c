/*
 * Per-device pass screen buttons: the next-player click and the hold-to-fill finish button.
 */
using System;
using UnityEngine;

[Serializable]
public class PassPlayPassScreenDeviceSpecificUserInputs
{
  [SerializeField]
  public GuiSimpleButtonView nextPlayerButton;
  
  [SerializeField]
  public PassPlayPassSpriteFillButtonView finishButton;
}

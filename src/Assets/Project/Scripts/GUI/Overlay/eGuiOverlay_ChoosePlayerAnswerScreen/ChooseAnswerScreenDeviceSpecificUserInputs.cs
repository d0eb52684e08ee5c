/*
 * Inspector-serialized joker controls: the use-joker swipe toggle and the disabled-joker button.
 */
using System;
using UnityEngine;

[Serializable]
public class ChooseAnswerScreenDeviceSpecificUserInputs
{
    [SerializeField] public GuiSwipeButtonView useJokerToggleButton;
    [SerializeField] public GuiSimpleButtonView disabledJokerButton;
}

/*
 * Holds the inspector-assigned buttons that the main menu relayer turns into ticket hub, ticket
 * pass-play and marketing events.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuScreenDeviceSpecificUserInputs
{
    [SerializeField]
    public GuiSimpleButtonView drawingCreateHubButton = null;

    [SerializeField]
    public GuiSimpleButtonView writingCreateHubButton = null;

    [SerializeField]
    public GuiSimpleButtonView passPlayGameButton = null;

    [SerializeField]
    public GuiSimpleButtonView marketingButton = null;
}

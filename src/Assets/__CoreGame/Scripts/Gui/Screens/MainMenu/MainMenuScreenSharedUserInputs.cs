/*
 * Holds the inspector-assigned main menu buttons. The relayer registers a click listener on every
 * field in Awake, so a field left null throws there. The arrow buttons raise the plain hub and
 * pass-play events, not the ticket ones.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuScreenSharedUserInputs
{
    [SerializeField]
    public GuiSimpleButtonView partyGameButton = null;

    [SerializeField]
    public GuiSimpleButtonView debugGameButton = null;

    [SerializeField]
    public GuiSimpleButtonView cameraFXTestButton = null;
    [SerializeField]
    public GuiSimpleButtonView choosePS4Button = null;

    [SerializeField]
    public GuiSimpleButtonView flickTestButton = null;

    [SerializeField]
    public GuiSimpleButtonView shareLockButton = null;

    [SerializeField]
    public GuiSimpleButtonView drawingCreateHubArrowButton = null;

    [SerializeField]
    public GuiSimpleButtonView writingCreateHubArrowButton = null;

    [SerializeField]
    public GuiSimpleButtonView passPlayGameArrowButton = null;

    [SerializeField]
    public GuiSimpleButtonView quitGameButton = null;
}

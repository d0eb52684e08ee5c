/*
 * Polls the Escape key each frame, which Unity reports for the Android back button, and raises a
 * quit-game main menu event through OnBackButton. A press is ignored while the current screen is
 * mid-transition, and while any registered AndroidBackButtonView is active in the hierarchy and
 * interactive. RegisterButton adds each view at most once, and only additions to the list appear
 * here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidBackButtonWorker : SingletonMonoBehaviour<AndroidBackButtonWorker>
{
    private WrappedEvent<InputEventArgs> onBackButton = new WrappedEvent<InputEventArgs>();
    /// <summary>
    /// Scanned every frame by IsThereAButtonAlreadyActive.
    /// </summary>
    private List<AndroidBackButtonView> existingButtons = new List<AndroidBackButtonView>();

    public IListenableEvent<InputEventArgs> OnBackButton
    {
        get { return onBackButton; }
    }

    private void Update()
    {
        CheckBackButtonInput();
    }

    public void RegisterButton(AndroidBackButtonView zButton)
    {
        if(!existingButtons.Contains(zButton))
        {
            existingButtons.Add(zButton);
        }
    }

    private void CheckBackButtonInput()
    {
        bool tIsBackButtonAvailable = IsBackButtonAvailable();
        bool tIsActiveButton = IsThereAButtonAlreadyActive();
        // Both blocking conditions are checked before the key is read, so a press made while
        // blocked is dropped rather than queued.
        if (tIsBackButtonAvailable && !tIsActiveButton)
        {
            bool tIsPressed = IsBackButtonPressed();
            if (tIsPressed)
            {
                DoBackButton();
            }
        }
    }

    private void DoBackButton()
    {
        // The back button is always reported as a QUIT_GAME main menu event.
        onBackButton.Trigger(new MainMenuScreenInputEvent(MainMenuScreenInputEvent.eType.QUIT_GAME));
    }

    private bool IsThereAButtonAlreadyActive()
    {
        foreach (AndroidBackButtonView tViews in existingButtons)
        {
            GameObject tGo = tViews.gameObject;
            if (tGo.activeInHierarchy)
            {
                if (tViews.IsInteractive)
                {
                    return true;
                }
            }
        }
        return false;
    }

    private bool IsBackButtonAvailable()
    {
        // Screens that are not TransitioningGuiScreenState cast to null and so always allow the
        // back button.
        TransitioningGuiScreenState screenState =
            StateManager.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;

        if (screenState != null && screenState.IsMidTransition)
        {
            return false;
        }
        return true;
    }

    private bool IsBackButtonPressed()
    {
        return Input.GetKeyDown(KeyCode.Escape);
    }
}

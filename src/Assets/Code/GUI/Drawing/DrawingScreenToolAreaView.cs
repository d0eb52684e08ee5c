/*
 * Drives the drawing screen's tool panel each frame. RefreshView updates the brush-size popup, the
 * tool and colour button highlights and the undo button from the current DrawingActivityState and
 * the DrawQuadColourSetter undo count. Then, unless a transition is running, it plays the panel's
 * in or out sequence. Awake gathers the popup and the tool and colour buttons, inactive children
 * included, so BeforeFirstRefresh has to run after it. The confirmationMode field holds the last
 * mode applied, so a sequence is begun once per mode change and is otherwise advanced by frame
 * time.
 */
using System.Linq;
using UnityEngine;

public class DrawingScreenToolAreaView : MonoBehaviour
{
    /// <summary>
    /// Played when the mode becomes SHOWING_TOOLS; toolAreaOut is played for HIDE_TOOLS and
    /// SHOWING_CONFIRM_FLICK.
    /// </summary>
    [SerializeField]
    private Sequence toolAreaIn;

    [SerializeField]
    private Sequence toolAreaOut;

    private DrawingScreenSizeSelectionView sizeSelection;
    /// <summary>
    /// Both lists are filled in Awake with inactive children included, so buttons that start hidden
    /// are still refreshed.
    /// </summary>
    private System.Collections.Generic.List<DrawingToolTypeButton> drawingToolButtons;
    private System.Collections.Generic.List<DrawingColourButton> drawingColourButtons;

    [SerializeField]
    private DrawingScreenUndoButtonView undoButton;

    [SerializeField]
    private GuiSimpleButtonView undoFailButton;

    /// <summary>
    /// Last mode passed to RefreshTool; it starts at the enum's zero value, so the first refresh
    /// with any other mode begins a sequence.
    /// </summary>
    private eDrawingScreenConfirmationAreaMode confirmationMode;

    protected virtual void Awake()
    {
        this.EnsureChildFound(ref sizeSelection);
        drawingToolButtons = GetComponentsInChildren<DrawingToolTypeButton>(true).ToList();
        drawingColourButtons = GetComponentsInChildren<DrawingColourButton>(true).ToList();
    }

    public void BeforeFirstRefresh()
    {
        // The popup starts hidden; only RefreshSizeSelection opens it later.
        sizeSelection.gameObject.EnsureActive(false);

        sizeSelection.BeforeFirstRefresh();

        foreach (DrawingToolTypeButton button in drawingToolButtons)
        {
            button.BeforeFirstRefresh();
        }

        foreach (DrawingColourButton button in drawingColourButtons)
        {
            button.BeforeFirstRefresh();
        }
    }

    /// <summary>
    /// Order is popup, tool buttons, undo button, then colour buttons. Mid-transition only the
    /// panel animation is skipped, and confirmationMode is not updated until the transition ends.
    /// </summary>
    public void RefreshView(bool zIsSizeSelectionShowing, eDrawingScreenConfirmationAreaMode zMode, bool zIsMidTransition)
    {
        RefreshSizeSelection(zIsSizeSelectionShowing);

        RefreshToolButtons(zIsMidTransition);

        RefreshUndoButton();

        RefreshColourButtons();

        if (zIsMidTransition)
        {
            return;
        }

        RefreshTool(zMode);
    }

    private void RefreshTool(eDrawingScreenConfirmationAreaMode zMode)
    {
        // Any other mode value leaves both sequences untouched but is still recorded.
        switch (zMode)
        {
            case eDrawingScreenConfirmationAreaMode.SHOWING_CONFIRM_FLICK:
            case eDrawingScreenConfirmationAreaMode.HIDE_TOOLS:
                CloseToolArea(zMode);
                break;
            case eDrawingScreenConfirmationAreaMode.SHOWING_TOOLS:
                OpenToolArea(zMode);
                break;
        }

        confirmationMode = zMode;
    }

    private void CloseToolArea(eDrawingScreenConfirmationAreaMode zMode)
    {
        // Example: the tools are showing and the mode becomes HIDE_TOOLS. The mode differs and
        // toolAreaOut is idle, so Begin runs. On the next frame confirmationMode already equals
        // HIDE_TOOLS, so Advance(deltaTime) moves it on. A switch between SHOWING_CONFIRM_FLICK
        // and HIDE_TOOLS also counts as a change.
        if (!toolAreaOut.IsRunning && confirmationMode != zMode)
        {
            toolAreaOut.Begin();
        }
        else
        {
            toolAreaOut.Advance(Time.deltaTime);
        }
    }

    private void OpenToolArea(eDrawingScreenConfirmationAreaMode zMode)
    {
        if (!toolAreaIn.IsRunning && confirmationMode != zMode)
        {
            toolAreaIn.Begin();
        }
        else
        {
            toolAreaIn.Advance(Time.deltaTime);
        }
    }

    /// <summary>
    /// With no drawing activity state, or no size for the current tool, the popup is hidden at
    /// once. During a screen transition it also skips the close wait. ShowSizeSelection only acts
    /// if the popup is still active afterwards.
    /// </summary>
    private void RefreshSizeSelection(bool zIsSizeSelectionShowing)
    {
        if (!(SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState is DrawingActivityState drawingActivityState))
        {
            ForceHideSizeSelection();
            return;
        }

        if (drawingActivityState.ToolState.CurrentToolSize != null)
        {
            // Reads the screen state's own transition flag rather than the zIsMidTransition
            // argument.
            if (IsScreenTransitioning())
            {
                ForceHideSizeSelection();
            }
            else if (ShouldShowSizeSelector(zIsSizeSelectionShowing))
            {
                sizeSelection.gameObject.EnsureActive(true);
            }
            else
            {
                HideSizeSelection();
            }
        }
        else
        {
            ForceHideSizeSelection();
        }

        ShowSizeSelection(drawingActivityState);
    }

    private bool IsScreenTransitioning()
    {
        // Relies on the current screen being a DrawingScreenState, since the as-cast result is
        // used directly.
        DrawingScreenState drawingScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as DrawingScreenState;
        return drawingScreenState.IsMidTransition;
    }

    private bool ShouldShowSizeSelector(bool zIsSizeSelectionShowing)
    {
        return zIsSizeSelectionShowing && !IsScreenTransitioning();
    }

    private void ShowSizeSelection(DrawingActivityState zDrawingActivityState)
    {
        if (sizeSelection.gameObject.activeSelf)
        {
            PositionSizeSelection(zDrawingActivityState);
            sizeSelection.RefreshView();
        }
    }

    private void PositionSizeSelection(DrawingActivityState zDrawingActivityState)
    {
        // Places the popup at the local position of the button whose ToolType matches the current
        // tool, so such a button is needed for any tool that has sizes.
        DrawingToolTypeButton drawingToolButton = drawingToolButtons.Find(p => p.ToolType == zDrawingActivityState.ToolState.CurrentTool);
        sizeSelection.transform.localPosition = drawingToolButton.transform.localPosition;
    }

    private void HideSizeSelection()
    {
        // The popup closes after a delay: the first call starts the wait, later calls add frame
        // time, and once HasCloseWaitFinished it is force-hidden.
        if (!sizeSelection.gameObject.activeSelf)
        {
            return;
        }

        if (!sizeSelection.IsWaitingToClose)
        {
            sizeSelection.StartWaitingToClose();
        }
        else
        {
            sizeSelection.ContinueWaitingToClose(Time.deltaTime);
        }

        if (sizeSelection.HasCloseWaitFinished)
        {
            ForceHideSizeSelection();
        }
    }

    private void ForceHideSizeSelection()
    {
        // Stops the wait and resets the sizes before deactivating, so the next opening starts with
        // no pending close.
        sizeSelection.StopWaitingToClose();
        sizeSelection.ResetSizeSelectSizes();
        sizeSelection.gameObject.EnsureActive(false);
    }

    private void RefreshToolButtons(bool zIsMidTransition)
    {
        if (!(SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState is DrawingActivityState drawingActivityState))
        {
            // A missing drawing state during a transition is not logged.
            if (!zIsMidTransition)
            {
                Debug.LogWarning("You are in the drawing screen with no drawing activity state");
            }

            return;
        }

        eDrawingToolType toolType = drawingActivityState.ToolState.CurrentTool;
        foreach (DrawingToolTypeButton button in drawingToolButtons)
        {
            // Only buttons whose ToolType equals the current tool are highlighted.
            bool isCurrentTool = button.ToolType == toolType;
            button.RefreshView(isCurrentTool);
        }
    }

    private void RefreshUndoButton()
    {
        undoButton.RefreshView(SingletonMonoBehaviour<DrawQuadColourSetter>.Instance.UndoLevelsAvailable);
        // Example: 0 levels disables the undo button and shows the fail button; 2 levels enables
        // it and hides the fail button.
        if (SingletonMonoBehaviour<DrawQuadColourSetter>.Instance.UndoLevelsAvailable > 0)
        {
            undoFailButton.gameObject.EnsureActive(false);
        }
        else
        {
            undoFailButton.gameObject.EnsureActive(true);
        }
    }

    private void RefreshColourButtons()
    {
        if (!(SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState is DrawingActivityState drawingActivityState))
        {
            return;
        }

        eDrawingColour? colour = drawingActivityState.ToolState.CurrentColour;
        foreach (DrawingColourButton button in drawingColourButtons)
        {
            // A null current colour highlights no button; each button still gets the palette type.
            bool isCurrentColour = colour != null && button.Colour == colour.Value;
            button.RefreshView(isCurrentColour, drawingActivityState.ToolState.CurrentColourPaletteType);
        }
    }
}

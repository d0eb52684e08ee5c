/*
 * Keeps the row of tool-size buttons in step with the drawing activity's tool state and runs a
 * short close countdown for the selection bar. Awake gathers every DrawingToolSizeButton child,
 * inactive ones included, so BeforeFirstRefresh and RefreshView can reach them. RefreshView needs
 * the current activity to be a DrawingActivityState. The countdown is a nullable timer:
 * StartWaitingToClose arms it with closeDelay, ContinueWaitingToClose subtracts frame time, and
 * HasCloseWaitFinished stays true once it reaches zero until StopWaitingToClose clears it.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Refreshable view class for the drawing screen size selection. This class will drive all the
/// functionality of the drawing screen size selection bar.
/// </summary>
public class DrawingScreenSizeSelectionView : MonoBehaviour
{
    // SET IN EDITOR
    [SerializeField]
    private float closeDelay = 0.2f;

    private List<DrawingToolSizeButton> sizeButtons;

    /// <summary>
    /// Null means no close is pending; a value is the seconds left.
    /// </summary>
    private float? closeWaitTimer;
    
    private eDrawingToolType currentToolType;

    public bool IsWaitingToClose
    {
        get { return this.closeWaitTimer.HasValue; }
    }

    public bool HasCloseWaitFinished
    {
        // Example: with closeDelay 0.2 and one 0.25 s tick the timer is -0.05, so this turns true.
        get { return this.IsWaitingToClose && this.closeWaitTimer <= 0.0f; }
    }

    protected virtual void Awake()
    {
        this.sizeButtons = new List<DrawingToolSizeButton>(GetComponentsInChildren<DrawingToolSizeButton>(true));
    }

    public void BeforeFirstRefresh()
    {
        foreach (DrawingToolSizeButton curButtonView in this.sizeButtons)
        {
            curButtonView.BeforeFirstRefresh();
        }
    }

    public void RefreshView()
    {
        DrawingActivityState drawingActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as DrawingActivityState;
        Dbg.Assert(drawingActivityState != null);

        eDrawingToolType curDrawToolType = drawingActivityState.ToolState.CurrentTool;
        // A tool change resets every size button before the active one is marked below.
        if (this.currentToolType != curDrawToolType)
        {
            this.currentToolType = curDrawToolType;
            this.ResetSizeSelectSizes();
        }

        eDrawingToolSize? toolSizeOrNull = drawingActivityState.ToolState.CurrentToolSize;
        
        foreach (DrawingToolSizeButton curButtonView in this.sizeButtons)
        {
            // A null tool size leaves every button unhighlighted.
            bool thisSizeButtonIsTheActiveOne = toolSizeOrNull.HasValue && curButtonView.ToolSize == toolSizeOrNull.Value;
            curButtonView.RefreshView(thisSizeButtonIsTheActiveOne);
        }
    }

    public void StartWaitingToClose() { this.closeWaitTimer = this.closeDelay; }
    public void ContinueWaitingToClose(float zDeltaTime) { if (this.closeWaitTimer.HasValue) { this.closeWaitTimer -= zDeltaTime; } }
    public void StopWaitingToClose() { this.closeWaitTimer = null; }

    public void ResetSizeSelectSizes()
    {
        foreach(DrawingToolSizeButton curButtonView in this.sizeButtons)
        {
            curButtonView.ResetButton();
        }
    }
}

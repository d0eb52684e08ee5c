/*
 * Undo button that is interactive only while at least one undo level exists and whose label shows
 * the count: 3 enables it with text "3", 0 disables it with text "0".
 */
using UnityEngine;

public class DrawingScreenUndoButtonView : GuiDisableableButtonView
{
    [SerializeField]
    private UILabel undoAvailableLabel;

    public void RefreshView(int zUndoAvailableAmount)
    {
        bool isInteractable = zUndoAvailableAmount > 0;
        if (isInteractable)
        {
            EnableInteractivity();
        }
        else
        {
            DisableInteractivity();
        }

        SetLabel(zUndoAvailableAmount.ToString());
    }

    private void SetLabel(string zText)
    {
        undoAvailableLabel.text = zText;
    }
}

using UnityEngine;

/// <summary>
/// The generic drawing tool size button class. This simple class will cause a
/// DrawingScreenToolSizeButtonClickedEventArgs event to be triggered on click.
/// </summary>
public class DrawingToolSizeButton : GuiGenericButtonView<DrawingScreenToolSizeButtonClickedEventArgs>
{
    // SET IN THE EDITOR
    [SerializeField]
    private eDrawingToolSize toolSize;

    /// <summary>
    /// Matched against the tool state's CurrentToolSize to find the active button.
    /// </summary>
    public eDrawingToolSize ToolSize
    {
        get { return this.toolSize; }
    }

    private ButtonInteractionToggleView buttonView;

    /// <summary>
    /// Must run before RefreshView or ResetButton, because buttonView is looked up here.
    /// </summary>
    public void BeforeFirstRefresh()
    {
        this.EnsureButtonInteractionViewFound();
        this.buttonView.BeforeFirstRefresh();
    }

    /// <summary>
    /// Only the button whose size matches the current tool size gets true.
    /// </summary>
    public void RefreshView(bool zThisSizeButtonIsTheActiveOne)
    {
        this.buttonView.RefreshView(zThisSizeButtonIsTheActiveOne);
    }

    public void ResetButton()
    {
        this.buttonView.ResetTargets();
    }

    /// <summary>
    /// Each click builds a new args object carrying this button's size.
    /// </summary>
    protected override DrawingScreenToolSizeButtonClickedEventArgs BuildEventArgs()
    {
        return new DrawingScreenToolSizeButtonClickedEventArgs(this.toolSize);
    }

    /// <summary>
    /// The component is looked up only once and then cached.
    /// </summary>
    private void EnsureButtonInteractionViewFound()
    {
        if (this.buttonView == null)
        {
            this.buttonView = GetComponent<ButtonInteractionToggleView>();
        }
    }
}

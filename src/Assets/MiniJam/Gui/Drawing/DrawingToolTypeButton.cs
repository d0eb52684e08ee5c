using UnityEngine;

/// <summary>
/// The generic drawing tool type button class. This simple class will cause a
/// DrawingScreenToolSetButtonClickedEventArgs event to be triggered on click.
/// </summary>
public class DrawingToolTypeButton : GuiGenericButtonView<DrawingScreenToolButtonClickedEventArgs>
{
    // set in editor
    [SerializeField]
    public eDrawingToolType toolType;

    /// <summary>
    /// Matched by callers against the current tool to decide the toggle state.
    /// </summary>
    public eDrawingToolType ToolType
    {
        get { return this.toolType; }
    }

    private ButtonInteractionToggleView buttonView;

    /// <summary>
    /// Must run before RefreshView, because buttonView is looked up here.
    /// </summary>
    public void BeforeFirstRefresh()
    {
        EnsureButtonInteractionViewFound();
        this.buttonView.BeforeFirstRefresh();
    }

    public virtual void RefreshView(bool zButtonIsToggled)
    {
        this.buttonView.RefreshView(zButtonIsToggled);
    }

    /// <summary>
    /// Each click builds a new args object carrying this button's tool type.
    /// </summary>
    protected override DrawingScreenToolButtonClickedEventArgs BuildEventArgs()
    {
        return new DrawingScreenToolButtonClickedEventArgs(this.toolType);
    }

    private void EnsureButtonInteractionViewFound()
    {
        if (this.buttonView == null)
        {
            this.buttonView = GetComponent<ButtonInteractionToggleView>();
        }
    }
}

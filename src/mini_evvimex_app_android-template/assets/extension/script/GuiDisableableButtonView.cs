using UnityEngine;

/// <summary>
/// An implementation of a button that can be enabled/disabled,
/// and has particular visuals for both states
/// </summary>
public class GuiDisableableButtonView : GuiSimpleButtonView
{
    [SerializeField] private GameObject enabledVisuals;
    [SerializeField] private GameObject disabledVisuals;

    /// <summary>
    /// Only the visuals are swapped. The base handlers are not called, so disabling does not
    /// release a held button here.
    /// </summary>
    protected override void HandleDisabled()
    {
        disabledVisuals.EnsureActive( true );
        enabledVisuals.EnsureActive( false );
    }

    protected override void HandleEnabled()
    {
        disabledVisuals.EnsureActive( false );
        enabledVisuals.EnsureActive( true );
    }
}

/*
 * Extends the tool-type button with a colour swatch that is tinted with the colour stored for this
 * button's tool and is shown only while the button is toggled.
 */
using UnityEngine;

/// <summary>
/// DrawingToolTypeButton side effect class for colour.
/// </summary>
public class DrawingToolTypeWithColourButton : DrawingToolTypeButton
{
    // set in editor
    [SerializeField]
    private GameObject colourDisplay;

    [SerializeField]
    private UISprite colourSprite;

    public override void RefreshView(bool zButtonIsToggled)
    {
        base.RefreshView(zButtonIsToggled);

        {
            // set colour display active/not.
            ActivityState curActivityState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState;
            // Outside a drawing activity the base toggle still refreshes, but the swatch's tint
            // and visibility are left as they were.
            if (curActivityState != null
                && curActivityState.ActivityType == eActivityType.DRAWING
                && curActivityState is DrawingActivityState)
            {
                var curDrawingActivityState = curActivityState as DrawingActivityState;

                eDrawingColour? curColourOrNull = curDrawingActivityState.ToolState.GetToolColour(this.ToolType);
                // A tool with no stored colour keeps the sprite's previous tint, while the swatch
                // visibility still follows the toggle.
                if (curColourOrNull.HasValue)
                {
                    Color curColour = ColourUtil.GetColour(curColourOrNull.Value);
                    this.colourSprite.color = curColour;
                }

                this.colourDisplay.EnsureActive(zButtonIsToggled);
            }
        }
    }
}

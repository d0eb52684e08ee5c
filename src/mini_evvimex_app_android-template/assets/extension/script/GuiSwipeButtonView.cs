/*
 * A simple button that counts a horizontal swipe as a click: rightward when untoggled, leftward
 * when toggled. A press records the touch position. A release compares the last event position
 * with it and calls the click handler if the horizontal distance exceeds minSwipeMagnitude. At
 * most one click goes through between RefreshView calls.
 */
using UnityEngine;

/// <summary>
/// Because ButtonInteractionToggleView expects a UIButton only.
/// </summary>
public class GuiSwipeButtonView : GuiSimpleButtonView
{
    [SerializeField] private float minSwipeMagnitude;
    [SerializeField] private ButtonInteractionToggleView toggleView;

    private bool currentlyToggled = false;
    private bool clickedThisFrame = false;

	private Vector2 down = Vector3.zero;
	private Vector2 up = Vector3.zero;

    public void BeforeFirstRefresh()
    {
        toggleView.BeforeFirstRefresh();
    }

    public void RefreshView( bool zIsToggled )
    {
        currentlyToggled = zIsToggled;

        toggleView.RefreshView( zIsToggled );

        // Re-arms the one-click guard once the new toggle state has been applied.
        clickedThisFrame = false;
    }

    protected override void HandleButtonClicked()
    {
        if ( clickedThisFrame == true )
        {
            return;
        }
        clickedThisFrame = true;
        base.HandleButtonClicked();
    }

    protected override void HandleButtonPressed()
    {
        base.HandleButtonPressed();
        down = UICamera.currentTouch.pos;
        up = down;
    }

    protected override void HandleButtonReleased()
    {
        base.HandleButtonReleased();

		up = UICamera.lastEventPosition;
		// Only the x component counts; e.g. down (100,50) and up (160,80) with minSwipeMagnitude
		// 40 give x = 60, which is a click only when untoggled.
		Vector2 diff = (up - down);
        float x = diff.x;
        float mag = Mathf.Abs(x);

        if (currentlyToggled == false)
        {
            if (x > 0f && mag > minSwipeMagnitude)
            {
                HandleButtonClicked();
            }
        }
        else
        {
            if (x < 0f && mag > minSwipeMagnitude)
            {
                HandleButtonClicked();
            }
        }
    }
}

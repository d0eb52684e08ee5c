using UnityEngine;

/// <summary>
/// Provides a base for all buttons, provides easy translation of
/// some common UI frame messages triggered by UUI, as well as
/// default listenable Events corresponding to those messages. 
/// </summary>
public abstract class GuiAbstractButtonView : GuiInteractiveElementView
{
    private const float DODGY_EDITOR_SCALE_UP = 1.2f; // widgets aren't quite right size in editor

    private bool isBeingHeldDown = false;
    private bool? lastPressDownAllowed = null;

    private BoxCollider coll;
    private Vector3 origExtents;

    protected GuiAbstractButtonView()
        : base()
    {

    }

    /// <summary>
    /// true if the user is currently holding down on this button.
    /// </summary>
    public bool IsBeingHeldDown
    {
        get
        {
            return isBeingHeldDown;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        coll = GetComponent<BoxCollider>();
        // A BoxCollider must be on this object. Its size here is the baseline that
        // SetSmallCollider restores.
        origExtents = coll.size;
    }

    protected virtual void Update()
    {
        // Releases a held button once interaction is no longer allowed. This shrinks the collider
        // and stops blocking even though no release arrived.
        if (isBeingHeldDown && !IsInteractionAllowed)
        {
            HandleButtonReleased();
        }
    }

    /// <summary>
    /// Force this button to think it's just been clicked.
    /// </summary>
    public void ExternalOnClick()
    {
        // The order matters. OnClick only fires if the press before it was allowed, so the press
        // must run first to set lastPressDownAllowed.
        OnPress(true);
        
        OnPress(false);
        
        OnClick();
    }

    protected void OnClick()
    {
        if (IsInteractionAllowed && lastPressDownAllowed == true)
        {
            HandleButtonClicked();
        }
    }

    /// <summary>
    /// Called by Unity when registering interaction on/off of button
    /// (basically: the Graphic has been pressed)
    /// </summary>
    protected void OnPress(bool zIsDown)
    {
        bool interactionAllowed;
        if (IsInteractionAllowed == false)
        {
            interactionAllowed = false;
        }
        else
        {
            interactionAllowed = true;
            if (zIsDown == true)
            {
                HandleButtonPressed();
            }
            else if (isBeingHeldDown == true)
            {
                // we only want to trigger the releasd event if we're already holding down
                HandleButtonReleased();
            }
        }

        if (zIsDown == true)
        {
            // Only a press records whether it was allowed. A release leaves the value alone, so
            // OnClick judges the click by the press that began it.
            lastPressDownAllowed = interactionAllowed;
        }
    }

    protected override void HandleDisabled()
    {
        base.HandleDisabled();
        if (isBeingHeldDown)
        {
            HandleButtonReleased();
        }
    }

    protected virtual void HandleButtonPressed()
    {
		// The collider stays enlarged until a click or release restores origExtents.
		SetLargeCollider();
		isBeingHeldDown = true;
        RegisterInteractionThisFrame();
        StartBlockingInteraction();
    }

    protected virtual void HandleButtonClicked()
    {
		SetSmallCollider();
        RegisterInteractionThisFrame();
    }

    protected virtual void HandleButtonReleased()
    {
		SetSmallCollider();
		isBeingHeldDown = false;
        StopBlockingInteraction();
    }

	protected virtual void SetLargeCollider()
	{
		// Both x and y grow by Grow * dpi. For example, Grow 0.1 at 320 dpi adds 32 to each. z is
		// always set to 1.
		float collGrowth = DebugButtonGrowth.Instance.Grow * Screen.dpi;
		float x = origExtents.x + collGrowth;
		float y = origExtents.y + collGrowth;
		Vector3 newExtents = new Vector3(x, y, 1f);

		coll.size = newExtents;
	}

	protected virtual void SetSmallCollider()
	{
		coll.size = origExtents;
	}
}

using UnityEngine;

/// <summary>
/// Widget that moves alpha, scale, and position separately to the original one.
/// The widget has two modes; follow and grab. In follow mode, when the target moves, the
/// widget will move after it, mimicking the effect of being snapped back after being let go.
/// In grab mode, the widget's owner moves after the original card, mimicking the effect when
/// the user can grab a card.
/// </summary>
[RequireComponent(typeof(UIWidget))]
public class CardEntryScreenDetachedCardMovementWidget : MonoBehaviour
{
    #region Variables and Properties

    private eMode mode = eMode.NONE;

    /// <summary>
    /// Mode:
    /// Follow - After a card is let go, the card looks like it has been pulled back to its original place
    /// Grab - When a card is picked up, this make the card look like it has been dragged out of its place. This then moves over the old card space.
    /// </summary>
    public enum eMode
    {
        NONE,
        FOLLOW,
        GRAB
    }

    [SerializeField]
    protected UIWidget myWidget;

    public UIWidget TargetWidget { get { return targetWidget; } }

    protected UIWidget targetWidget;

    [SerializeField]
    protected UIWidget myShadowWidget;

    protected UIWidget targetShadowWidget;

    #endregion

    #region Methods
    /// <summary>
    /// Sets the card to grab mode.
    /// </summary>
    /// <param name="zWidget">Widget.</param>
    /// <param name="zShadowWidget">Widget Shadow.</param>
    public void Grab(UIWidget zWidget, UIWidget zShadowWidget)
    {
        mode = eMode.GRAB;
        
        // Both widgets are dereferenced by RefreshView, so neither may be null once a mode is set.
        targetWidget = zWidget;
        targetShadowWidget = zShadowWidget;
        
    }

    /// <summary>
    /// Sets the card to follow mode
    /// </summary>
    /// <param name="zWidget">Widget.</param>
    /// <param name="zShadowWidget">Widget Shadow.</param>
    public void Follow(UIWidget zWidget, UIWidget zShadowWidget)
    {
        mode = eMode.FOLLOW;
        targetWidget = zWidget;
        targetShadowWidget = zShadowWidget;
        
    }

    /// <summary>
    /// Refreshs the view.
    /// </summary>
    public void RefreshView()
    {
        // Nothing moves unless RefreshView is called; this class has no Update of its own.
        switch (mode)
        {
            case eMode.NONE:
                break;
            case eMode.FOLLOW:
                WidgetFollow(myWidget, targetWidget);
                WidgetFollow(myShadowWidget, targetShadowWidget);
                break;
            case eMode.GRAB:
                // Roles swap in GRAB: the target copies this widget, so moving this one drags the
                // original card and its shadow.
                WidgetFollow(targetWidget, myWidget);
                WidgetFollow(targetShadowWidget, myShadowWidget);
                break;
        }
    }

    /// <summary>
    /// Copies size, world position, local scale and alpha; rotation and depth are not copied.
    /// </summary>
    private void WidgetFollow(UIWidget follower, UIWidget followee)
    {
        follower.width = followee.width;
        follower.height = followee.height;
        follower.transform.position = followee.transform.position;
        follower.transform.localScale = followee.transform.localScale;
        follower.alpha = followee.alpha;
    }

    /// <summary>
    /// Resets the card to its default unused state
    /// </summary>
    public void Reset()
    {
        // Only the mode changes; target references are kept but no longer copied.
        mode = eMode.NONE;
    }

    #endregion
}

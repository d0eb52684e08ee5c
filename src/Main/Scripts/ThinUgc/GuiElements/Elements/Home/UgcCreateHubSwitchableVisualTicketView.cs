/*
 * A ticket variant that shows its plus widget when the count is above zero and its chevron
 * otherwise. It skips the work when the count is unchanged, and either widget may be left
 * unassigned.
 */
using UnityEngine;

public class UgcCreateHubSwitchableVisualTicketView : UgcCreateHubTicketView
{
    [SerializeField]
    private UIWidget plusWidget;

    [SerializeField]
    private UIWidget chevronWidget;

    /// <summary>
    /// Starting at -1 means a first call with 0 or any positive count still sets the widgets.
    /// </summary>
    private int numShowing = -1;

    public void RefreshNumShowing(int zNumShowing)
    {
        if (zNumShowing == numShowing)
        {
            return;
        }
        numShowing = zNumShowing;

        if (plusWidget != null)
        {
            plusWidget.gameObject.EnsureActive(numShowing > 0);
        }

        if (chevronWidget != null)
        {
            chevronWidget.gameObject.EnsureActive(numShowing <= 0);
        }
    }
}

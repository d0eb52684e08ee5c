/*
 * Switches the options top bar between a cog visual and a cross visual and passes the full-mode
 * flag to the cog button toggle. BeforeFirstRefresh must prepare that toggle before the first
 * RefreshView.
 */
using UnityEngine;

public class OptionsOverlayTopBarView : MonoBehaviour
{
    [SerializeField]
    private ButtonInteractionToggleViewTabMo cogButton;

    [SerializeField]
    private GameObjectTabMo cogVisual;

    [SerializeField]
    private GameObjectTabMo crossVisual;

    public void BeforeFirstRefresh()
    {
        cogButton.Value.BeforeFirstRefresh();
    }

    public void RefreshView(bool zIsFullMode)
    {
        bool isFullMode = true;
        cogButton.Value.RefreshView(zIsFullMode);
        cogVisual.Value.EnsureActive(!zIsFullMode);
        crossVisual.Value.EnsureActive(zIsFullMode == isFullMode);
    }
}

/*
 * Slide-in panel whose interactive children take input only once the entry transition has fully
 * reached IN.
 */
using UnityEngine;

public class TextEntryScreenConfirmationPanelView : GuiInteractiveElementViewContainer
{
    [SerializeField] private DebugScreenSideSlideTransition entryTransition;

    protected override bool IsAllowingInteraction
    {
        get { return base.IsAllowingInteraction && entryTransition.State == DebugTransition.eState.IN; }
    }

    public void BeforeFirstRefresh()
    {
        entryTransition.Initialise(false);
    }

    public void RefreshView(bool zShouldBeOnScreen)
    {
        entryTransition.UpdateTransition(zShouldBeOnScreen);
    }
}

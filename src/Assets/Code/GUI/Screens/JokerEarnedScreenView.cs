/*
 * Screen shown when a joker is earned. It passes each refresh's state to the joker area view, and
 * once the device type is prepared, the joker area's finished event is raised through this
 * screen's input event.
 */
using UnityEngine;

public class JokerEarnedScreenView : GuiTransitioningScreenView<JokerEarnedScreenState>
{
    [SerializeField]
    private JokerAreaView jokerAreaView;

    public override eGuiScreenType ScreenType => eGuiScreenType.JOKER_EARNED;

    public override bool Uses3DCamera => true;

    public override void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        base.PrepareForDeviceType(zDeviceType);
        jokerAreaView.JokerFinishedEvent.RegisterListener(inputEvent.Trigger);
    }

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();
        jokerAreaView.BeforeFirstRefresh();
    }

    public override void RefreshView(JokerEarnedScreenState zScreenState)
    {
        jokerAreaView.RefreshView(zScreenState);

        base.RefreshView(zScreenState);
    }
}

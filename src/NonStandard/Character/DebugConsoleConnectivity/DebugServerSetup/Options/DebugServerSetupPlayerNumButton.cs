/*
 * Player-count button that works as one of a group. A click flips its own toggle and sets the
 * setup view's player count to its number, or to 0 when toggled off. The view's
 * TurnOffPlayerToggles event resets every button, so only buttons whose number matches stay on.
 */
using UnityEngine;

public class DebugServerSetupPlayerNumButton : DebugServerSetupButton
{
    [SerializeField]
    private int num;
    private ButtonInteractionToggleView interactionToggleView;
    private bool toggled;

    protected override void Awake()
    {
        base.Awake();
        ButtonClickedEvent.RegisterListener(HandleNumToggled);
        setupView.TurnOffPlayerToggles.RegisterListener(HandleToggleTurnOff);
        interactionToggleView = GetComponent<ButtonInteractionToggleView>();
        interactionToggleView.BeforeFirstRefresh();
    }

    private void HandleNumToggled()
    {
        toggled = toggled ? false : true;
        if (toggled)
        {
            setupView.SetNumPlayers(num);
        }
        else
        {
            setupView.SetNumPlayers(0);
        }
    }

    private void HandleToggleTurnOff(int zToggledNum)
    {
        // For example, an event carrying 3 leaves the button with num 3 on and turns every other
        // button off.
        toggled = zToggledNum == num;
    }

    protected override void Update()
    {
        // The toggle view is redrawn from toggled every frame.
        interactionToggleView.RefreshView(toggled);
    }
}

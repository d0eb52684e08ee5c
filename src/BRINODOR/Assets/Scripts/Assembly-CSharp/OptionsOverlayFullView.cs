/*
 * Lays out the full-screen options panel. Each RefreshView updates the connection indicator, shows
 * or hides each button group through the options visibility helper, re-runs the layout, then
 * repositions the list. BeforeFirstRefresh prepares the mute toggle and is expected to run before
 * the first RefreshView.
 */
using UnityEngine;

public class OptionsOverlayFullView : MonoBehaviour
{
    [SerializeField]
    private GameObject muteButtonOwner;

    [SerializeField]
    private GameObject leaveButtonOwner;

    [SerializeField]
    private GameObject enterIPButtonOwner;

    [SerializeField]
    private GameObject connectionHelpButtonOwner;

    [SerializeField]
    private GameObject viewIntroButtonOwner;

    [SerializeField]
    private GameObject legalInfoButtonOwner;

    [SerializeField]
    private GameObject sectionDividerOwner;

    [SerializeField]
    private ButtonInteractionToggleView muteButton;

    [SerializeField]
    private DynamicLocalisedLabel disconnectLabel;

    [SerializeField]
    private SimpleLayoutList layoutList;

    [SerializeField]
    private OptionsOverlayConnectionStatusView connectionView;

    public void BeforeFirstRefresh()
    {
        muteButton.BeforeFirstRefresh();
    }

    public void RefreshView()
    {
        connectionView.RefreshView();

        RefreshButtonVisuals();

        // Layout runs after the visibility changes above, so it works from the current set of
        // active button groups.
        RefreshButtonLayout();

        PlaceListInCentre();
    }

    private void RefreshButtonVisuals()
    {
        bool showMuteButton = OptionsOverlayVisiblityHelper.ShouldMuteButtonShow();
        muteButtonOwner.EnsureActive(showMuteButton);
        if(showMuteButton)
        {
            bool isMuted = SingletonMonoBehaviour<StateManager>.Instance.AppState.SoundState.Muted;
            // The toggle receives true while sound is not muted.
            muteButton.RefreshView(!isMuted);
        }

        string leaveTextStringId;
        // The helper also supplies the leave label's string id, which is applied only when the
        // button shows.
        bool showLeaveButton = OptionsOverlayVisiblityHelper.ShouldLeaveButtonShow(out leaveTextStringId);
        leaveButtonOwner.EnsureActive(showLeaveButton);
        if(showLeaveButton)
        {
            disconnectLabel.SetText(leaveTextStringId);
        }

        bool showEnterIPButton = OptionsOverlayVisiblityHelper.ShouldEnterIPButtonShow();
        enterIPButtonOwner.EnsureActive(showEnterIPButton);

        bool showConnectionHelpButton = OptionsOverlayVisiblityHelper.ShouldConnectionHelpButtonShow();
        connectionHelpButtonOwner.EnsureActive(showConnectionHelpButton);

        bool showIntroButton = OptionsOverlayVisiblityHelper.ShouldIntroButtonShow();
        viewIntroButtonOwner.EnsureActive(showIntroButton);

        bool showLegalInfoButton = OptionsOverlayVisiblityHelper.ShouldLegalInfoButtonShow();
        legalInfoButtonOwner.EnsureActive(showLegalInfoButton);

        // The divider depends only on the intro, enter-IP and connection-help buttons; the mute,
        // leave and legal info buttons do not affect it.
        bool showDivider = (showIntroButton || showEnterIPButton || showConnectionHelpButton);
        sectionDividerOwner.EnsureActive(showDivider);
    }

    private void RefreshButtonLayout()
    {
        layoutList.RefreshLayout(true);
    }

    private void PlaceListInCentre()  
    {
        // Sets local y to half the list height, with x and z at 0; for example, a 400-high list is
        // placed at y = 200.
        layoutList.CachedTransform.localPosition = new UnityEngine.Vector3(0.0f, layoutList.LocalHeight * 0.5f, 0.0f);
    }
}

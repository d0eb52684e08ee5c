/*
 * Slides or hides the text chat button, depending on the back button, by driving one of three
 * TransitionControllers. A transition is initialised only when the viewing mode changes, and the
 * active transition is advanced on every RefreshView call. Reset clears the remembered mode, so
 * the next call restarts a transition.
 */
using UnityEngine;

public class ChatLogOverlayTextChatButtonView : MonoBehaviour
{
    #region internal
    [SerializeField]
    private TransitionController toTheLeftTransition;
    [SerializeField]
    private TransitionController toTheRightTransition;
    [SerializeField]
    private TransitionController hideMeTransition;
    [SerializeField]
    private GameObject pendingVisuals;

    /// <summary>
    /// Last mode applied. NONE means no transition has started since creation or the last Reset.
    /// </summary>
    private ChatLogOverlayMinimalView.eBackButtonViewingMode mode = ChatLogOverlayMinimalView.eBackButtonViewingMode.NONE;
    #endregion

    #region public
    public void RefreshView(ChatLogOverlayMinimalView.eBackButtonViewingMode zMode, bool zShowPending)
    {
        // NONE is ignored entirely: the remembered mode, the transition and the pending visuals
        // all stay as they were.
        if (zMode == ChatLogOverlayMinimalView.eBackButtonViewingMode.NONE)
        {
            return;
        }

        // For example, two calls with BACK_BUTTON_VISIBLE initialise the right transition once and
        // then only advance it.
        if (zMode != mode)
        {
            mode = zMode;
            StartTransition();
        }

        UpdateTransition();

        pendingVisuals.EnsureActive(zShowPending);
    }

    public void Reset()
    {
        mode = ChatLogOverlayMinimalView.eBackButtonViewingMode.NONE;
    }
    #endregion

    #region private
    private void StartTransition()
    {
        switch (mode)
        {
            case ChatLogOverlayMinimalView.eBackButtonViewingMode.BACK_BUTTON_VISIBLE:
                toTheRightTransition.Initialise(false);
                break;
            case ChatLogOverlayMinimalView.eBackButtonViewingMode.BACK_BUTTON_NOT_VISIBLE:
                toTheLeftTransition.Initialise(false);
                break;
            case ChatLogOverlayMinimalView.eBackButtonViewingMode.DISREGARD_AND_HIDE_CHAT_BUTTON:
                hideMeTransition.Initialise(false);
                break;
        }
    }

    private void UpdateTransition()
    {
        switch (mode)
        {
            case ChatLogOverlayMinimalView.eBackButtonViewingMode.BACK_BUTTON_VISIBLE:
                toTheRightTransition.UpdateTransition(true);
                break;
            case ChatLogOverlayMinimalView.eBackButtonViewingMode.BACK_BUTTON_NOT_VISIBLE:
                toTheLeftTransition.UpdateTransition(true);
                break;
            case ChatLogOverlayMinimalView.eBackButtonViewingMode.DISREGARD_AND_HIDE_CHAT_BUTTON:
                hideMeTransition.UpdateTransition(true);
                break;
        }
    }
    #endregion
}

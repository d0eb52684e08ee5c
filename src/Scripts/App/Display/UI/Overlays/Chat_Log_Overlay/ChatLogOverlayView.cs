/*
 * Overlay view for the chat log that owns a full view and a minimal view and forwards every
 * lifecycle step to both. The children are found and initialised in PrepareForDeviceType, reset in
 * BeforeFirstRefresh, refreshed together, and finished before the base LastRefresh runs.
 */
using UnityEngine;

public class ChatLogOverlayView : GuiTransitioningOverlayView<ChatLogOverlayState>
{
    #region Constants
    
    private const string TAB = "    ";
    private const string NEWLINE = "\n";

    #endregion

    #region Fields

    private ChatLogOverlayFullView fullView;
    private ChatLogOverlayMinimalView minimalView;

    #endregion

    #region Properties

    public override eGuiOverlayType OverlayType { get { return eGuiOverlayType.CHAT_LOG_OVERLAY; } }

    /// <summary>
    /// Blocks input below only while the full log is shown; the minimal bar alone lets taps
    /// through.
    /// </summary>
    public override bool IsBlockingInteractionBelow { get { return fullView.gameObject.activeInHierarchy; } }

    #endregion

    #region Public Methods

    public override void BeforeFirstRefresh()
    {
        base.BeforeFirstRefresh();
        fullView.Reset();
        minimalView.Reset();
    }

    public override void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        base.PrepareForDeviceType(zDeviceType);
        this.EnsureChildFound(ref fullView);
        fullView.Initialise();

        this.EnsureChildFound(ref minimalView);
        minimalView.Initialise();
    }

    public override void RefreshView(ChatLogOverlayState zOverlayState)
    {
        base.RefreshView(zOverlayState);

        // The field is overwritten from the shared chat log state on every refresh, keeping the
        // shown draft in step with CurrentMessage.
        fullView.InputField.value = StateManager.Instance.AppState.PartyGameState.ChatLogState.CurrentMessage;

        fullView.RefreshView(zOverlayState);
        minimalView.RefreshView(zOverlayState);
    }

    public override void LastRefresh()
    {
        fullView.LastRefresh();
        minimalView.LastRefresh();

        base.LastRefresh();
    }

    #endregion
}

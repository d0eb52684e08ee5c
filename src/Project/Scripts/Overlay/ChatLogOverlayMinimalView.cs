/*
 * Runs the minimal chat bar. On each refresh it decides what the text view shows (chat button
 * only, latest message, or leave-chat button), what the recording indicator shows, and how the
 * chat button sits relative to the back button. A new message is shown for showLatestDuration
 * seconds of real time; after that, its index is added to messagesShownAndDismissed so it is not
 * shown again. New log entries arrive through SetLatestMessage inside DetermineViewState, and in
 * the FULL state they are marked dismissed at once. Initialise finds the child views and OnReset
 * creates the dismissed list, so both must run before RefreshView.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatLogOverlayMinimalView : ChatLogOverlayLogBaseView
{
    public enum eMinimalBarViewState
    {
        INVALID,
        SHOW_ONLY_CHAT_BUTTON,
        SHOW_LATEST_MESSAGE,
        SHOW_LEAVE_CHAT_BUTTON,
        SHOW_LATEST_MESSAGE_REDUX,
        SHOW_LEAVE_CHAT_PLUS_RETURN_MESSAGE,
    }

    public enum eMinimalBarRecordingViewState
    {
        INVALID,
        SHOW_RECORDING,
        SHOW_RECORDING_SUCCESS,
        SHOW_RECORDING_FAILED,
        HIDE_RECORDING,
        SHOW_DISABLED,
    }

    public enum eBackButtonViewingMode
    {
        NONE,
        BACK_BUTTON_VISIBLE,
        BACK_BUTTON_NOT_VISIBLE,
        DISREGARD_AND_HIDE_CHAT_BUTTON,
    }

    /// <summary>
    /// Created only in OnReset. Add does not check for duplicates, so an index can appear more than
    /// once; the list is only read through Contains.
    /// </summary>
    private List<int> messagesShownAndDismissed;
    private eBackButtonViewingMode backButtonMode;

    [SerializeField]
    private UIWidget background;

    [SerializeField]
    private ChatLogOverlayTextChatButtonView chatButton;

    private DebugChatLogOverlayMinimalAudioView audioView;

    private ChatLogOverlayMinimalTextView textView;

    [SerializeField]
    private UIWidget recordingWidget;

    /// <summary>
    /// Set when a message arrives outside FULL and cleared in FULL; passed to the chat button on
    /// every refresh.
    /// </summary>
    private bool showPendingMessages;
    private float latestMessageShownAt;
    /// <summary>
    /// A value of -1 means no message is being shown.
    /// </summary>
    private int showingMessage = -1;

    [SerializeField]
    private float showLatestDuration = 5.0f;

    public eBackButtonViewingMode BackButtonViewingMode
    {
        get
        {
            return backButtonMode;
        }
    }

    protected override void OnReset()
    {
        this.messagesShownAndDismissed = new List<int>();
        // Restarts the display timer measured by DebugRefreshLatestMessageAge.
        latestMessageShownAt = Time.realtimeSinceStartup;

        audioView.Reset();
        textView.Reset();
        chatButton.Reset();
    }

    public override void Initialise()
    {
        base.Initialise();

        this.EnsureChildFound<ChatLogOverlayMinimalTextView>(ref textView);
        this.EnsureChildFound<DebugChatLogOverlayMinimalAudioView>(ref audioView);
    }

    /// <summary>
    /// Overrides the base method without calling it, so OnRefreshView is not used here.
    /// DetermineViewState runs first, so a message shown during this call is aged from its fresh
    /// timestamp, and DebugRefreshPosition sees the updated showPendingMessages.
    /// </summary>
    public override void RefreshView(ChatLogOverlayState zState)
    {
        RefreshBackground();

        eMinimalBarViewState viewState = DetermineViewState(zState);

        textView.RefreshView(viewState);
        DebugRefreshLatestMessageAge();

        eMinimalBarRecordingViewState recordingState = DetermineRecordingViewState();
        audioView.RefreshView(recordingState);

        DebugRefreshPosition(zState);
    }

    private void DebugRefreshPosition(ChatLogOverlayState zState)
    {
        bool isBackButtonVisible = false;
        isBackButtonVisible = NavigationBarOverlayVisibilityHelper.IsBackButtonOnCurrentScreen(SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen);

        eBackButtonViewingMode newMode = eBackButtonViewingMode.NONE;

        // The FULL state takes precedence over the back-button check.
        if (zState.ViewState == ChatLogOverlayState.eViewState.FULL)
        {
            newMode = eBackButtonViewingMode.DISREGARD_AND_HIDE_CHAT_BUTTON;
        }
        else if (isBackButtonVisible)
        {
            newMode = eBackButtonViewingMode.BACK_BUTTON_VISIBLE;
        }
        else
        {
            newMode = eBackButtonViewingMode.BACK_BUTTON_NOT_VISIBLE;
        }

        backButtonMode = newMode;
        chatButton.RefreshView(backButtonMode, showPendingMessages);
    }

    private void DebugRefreshLatestMessageAge()
    {
        float now = Time.realtimeSinceStartup;
        float age = now - latestMessageShownAt;

        // For example, with a duration of 5 and a message shown at 100 s, a refresh at 105.5 s
        // dismisses it. The next DetermineViewState then finds its index in the dismissed list and
        // returns SHOW_ONLY_CHAT_BUTTON.
        if (age > showLatestDuration)
        {
            if (showingMessage != -1)
            {
                messagesShownAndDismissed.Add(showingMessage);
            }

            showingMessage = -1;
        }
    }

    private eMinimalBarViewState DetermineViewState(ChatLogOverlayState zState)
    {
        ChatLogEntryState latest = ListUtil.GetLast(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState.Log);

        if (zState.ViewState == ChatLogOverlayState.eViewState.FULL)
        {
            // In FULL, the latest entry still goes through SetLatestMessage; its FULL branch marks
            // the message dismissed instead of showing it.
            showPendingMessages = false;

            if (latest != null)
            {
                SetLatestMessage(latest, zState);
            }

            if (zState.ShowReturnToGameWarning)
            {
                return eMinimalBarViewState.SHOW_LEAVE_CHAT_PLUS_RETURN_MESSAGE;
            }
            else
            {
                return eMinimalBarViewState.SHOW_LEAVE_CHAT_BUTTON;
            }
        }

        // Recording, or any audio result other than NONE, selects the REDUX variants of the
        // latest-message states.
        bool isSpeaking = false;

        if (SingletonMonoBehaviour<SoundRecorder>.Instance.IsRecording())
        {
            isSpeaking = true;
        }

        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState.LastMessageResult != ChatLogState.eChatLogAudioMessageResult.NONE)
        {
            isSpeaking = true;
        }

        if (latest == null)
        {
            showingMessage = -1;
            return eMinimalBarViewState.SHOW_ONLY_CHAT_BUTTON;
        }

        // For a new index, OnDisplayNewMessage sets showingMessage to latestIndex, so the check
        // below then matches. For example, a new message 8 returns SHOW_LATEST_MESSAGE, or the
        // REDUX variant while speaking.
        SetLatestMessage(latest, zState);
        int latestIndex = latest.Index;

        if (latestIndex == showingMessage)
        {
            if (isSpeaking)
            {
                return eMinimalBarViewState.SHOW_LATEST_MESSAGE_REDUX;
            }
            else
            {
                return eMinimalBarViewState.SHOW_LATEST_MESSAGE;
            }
        }

        if (messagesShownAndDismissed.Contains(latestIndex))
        {
            return eMinimalBarViewState.SHOW_ONLY_CHAT_BUTTON;
        }

        // Reached when the latest message is neither showing nor dismissed. It is adopted here
        // without restarting the display timer.
        showingMessage = latestIndex;

        if (isSpeaking)
        {
            return eMinimalBarViewState.SHOW_LATEST_MESSAGE_REDUX;
        }
        else
        {
            return eMinimalBarViewState.SHOW_LATEST_MESSAGE;
        }
    }

    private eMinimalBarRecordingViewState DetermineRecordingViewState()
    {
        // A missing microphone or a detection error takes precedence over any recording state.
        bool noMic = ((MicrophoneUtil.MicrophoneDetectionState == MicrophoneUtil.eMicrophoneDetection.NO_MIC) || (MicrophoneUtil.MicrophoneDetectionState == MicrophoneUtil.eMicrophoneDetection.ERROR));
        if (noMic)
        {
            return eMinimalBarRecordingViewState.SHOW_DISABLED;
        }

        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState.Recording)
        {
            return eMinimalBarRecordingViewState.SHOW_RECORDING;
        }

        switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState.LastMessageResult)
        {
            case ChatLogState.eChatLogAudioMessageResult.SUCCESS:
                return eMinimalBarRecordingViewState.SHOW_RECORDING_SUCCESS;

            case ChatLogState.eChatLogAudioMessageResult.FAILURE:
                return eMinimalBarRecordingViewState.SHOW_RECORDING_FAILED;
        }

        return eMinimalBarRecordingViewState.HIDE_RECORDING;
    }

    protected override void OnDisplayNewMessage(ChatLogEntryState zLatest, ChatLogOverlayState zState)
    {
        // The message being replaced counts as dismissed.
        if (showingMessage != -1)
        {
            messagesShownAndDismissed.Add(showingMessage);
        }

        if (zState.ViewState == ChatLogOverlayState.eViewState.FULL)
        {
            // A message that arrives while the full log is open counts as already seen, so the bar
            // never shows it.
            messagesShownAndDismissed.Add(zLatest.Index);
            showingMessage = -1;
        }
        else
        {
            latestMessageShownAt = Time.realtimeSinceStartup;

            showingMessage = zLatest.Index;

            string name = zLatest.PlayerName;
            string message = zLatest.Message;
            Texture2D playerImage = GetPlayerPortrait(zLatest.PlayerUUID, zLatest.SlotId);

            textView.RecentMessageView.UpdateMessage(name, message, playerImage);

            showPendingMessages = true;
        }
    }

    private void RefreshBackground()
    {
        // The background is hidden whenever the navigation bar overlay exists.
        bool isPlayerMenuUp = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.DoesOverlayStateExist(eGuiOverlayType.NAVIGATION_BAR);
        bool showBackground = !isPlayerMenuUp;
        background.gameObject.EnsureActive(showBackground);
    }
}

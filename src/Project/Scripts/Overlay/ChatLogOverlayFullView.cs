/*
 * Shows the full-screen chat log as entry views stacked upward inside a scrolled panel, with one
 * entry for each run of messages from the same player. OnRefreshView, reached through the base
 * RefreshView, hides the view outside the FULL state. Otherwise it activates the view, parks the
 * entry prefab off screen, sorts entries into visible and non-visible by overlap with the panel's
 * clip area, updates the warning buttons, appends any log entries newer than the last shown index,
 * and refreshes portraits. A message from the same player as the previous one joins the last
 * entry; any other message creates a new entry above it. Two frames later, older entries are
 * restacked below the newest, and the spacer height and scroll position are recalculated.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatLogOverlayFullView : ChatLogOverlayLogBaseView
{
    /// <summary>
    /// Only the initial capacity of the lists below; they grow past it if needed.
    /// </summary>
    private const int POSSIBLE_MAX_ENTRY_NUM = 1024;

    [SerializeField]
    private UIPanel entryContainer;

    [SerializeField]
    private ChatLogOverlayEntryView logEntryPrefab;

    [SerializeField]
    private DebugUIInputField inputField;

    [SerializeField]
    private List<GameObject> warningButtons;

    [SerializeField]
    private GuiScrollView scrollView;

    [SerializeField]
    private UIWidget spacerWidget;

    [SerializeField]
    private UIWidget spacerContainer;

    [SerializeField]
    private UITexture profileImage;

    /// <summary>
    /// Exposed through InputField. The keyboard and selection calls in this class use the separate
    /// inputField field.
    /// </summary>
    [SerializeField]
    private DebugUIInputField inputfield;

    public DebugUIInputField InputField
    {
        get
        {
            return inputfield;
        }
    }

    /// <summary>
    /// Entries are ordered oldest to newest. The visible and non-visible lists are rebuilt on every
    /// refresh by RefreshExistingEntries.
    /// </summary>
    private List<ChatLogOverlayEntryView> entries = new List<ChatLogOverlayEntryView>(POSSIBLE_MAX_ENTRY_NUM);
    private List<ChatLogOverlayEntryView> visibleEntries = new List<ChatLogOverlayEntryView>(POSSIBLE_MAX_ENTRY_NUM);
    private List<ChatLogOverlayEntryView> nonVisibleEntries = new List<ChatLogOverlayEntryView>(POSSIBLE_MAX_ENTRY_NUM);

    private List<ChatLogOverlayEntryView> VisibleEntries
    {
        get
        {
            return visibleEntries;
        }
    }

    private List<ChatLogOverlayEntryView> NonVisibleEntries
    {
        get
        {
            return nonVisibleEntries;
        }
    }

    private void Awake()
    {
    }

    protected ChatLogOverlayState.eViewState CompatibleState
    {
        get
        {
            return ChatLogOverlayState.eViewState.FULL;
        }
    }

    protected override void OnRefreshView(ChatLogOverlayState zState)
    {
        // Outside FULL, the method returns before any message catch-up. currentMessage keeps its
        // value, so messages logged meanwhile are added on the next FULL refresh.
        if (zState.ViewState != CompatibleState)
        {
            gameObject.EnsureActive(false);
            return;
        }

        // OnActivate runs only on the change from inactive to active, which selects the input
        // field once per opening.
        if (!gameObject.activeSelf)
        {
            gameObject.EnsureActive(true);
            OnActivate();
        }

        EnsurePrefabNonVisible();
        // Must run before RefreshPortraitImages, which only walks VisibleEntries. Entries created
        // by RefreshMessages in this same pass are not classified until the next refresh.
        RefreshExistingEntries();    // ensure the activation status for entries
        RefreshWarningButtons(zState);
        RefreshMessages(zState);
        RefreshPortraitImages(zState);
    }

    private void EnsurePrefabNonVisible()
    {
        Vector3 logEntryPosition = Vector3.zero;
        logEntryPosition.x = logEntryPrefab.transform.localPosition.x;
        // Moves the template far below the content while keeping its x position; the clones are
        // positioned by Setup.
        logEntryPosition.y = -2000;
        logEntryPrefab.transform.localPosition = logEntryPosition;
    }

    protected override void OnReset()
    {
        // Only the entries list is cleared here; the visible and non-visible lists are rebuilt on
        // the next refresh.
        foreach (ChatLogOverlayEntryView entry in entries)
        {
            Destroy(entry.gameObject);
        }

        entries.Clear();
        // With no entries, the top of the last entry counts as 0, so the spacer takes the whole
        // container height.
        RefreshScroll();

        UpdateLocalPlayerPortrait();
    }

    protected override void OnLastRefresh()
    {
        inputField.EnsureKeyboardClosed();
    }

    protected override void OnActivate()
    {
        base.OnActivate();
        inputField.isSelected = true;
    }

    private void RefreshMessages(ChatLogOverlayState zState)
    {
        // Catches up on the log. If the newest index is already shown, nothing happens. Otherwise
        // every entry whose Index exceeds currentMessage at the moment it is checked goes through
        // SetLatestMessage, in log order. For example, with currentMessage at 4 and log indices 3
        // to 7, entries 5, 6 and 7 are displayed.
        ChatLogEntryState latest = ListUtil.GetLast(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState.Log);
        if (latest == null)
        {
            return;
        }

        if (latest.Index == currentMessage)
        {
            return;
        }

        foreach (ChatLogEntryState entry in SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState.Log)
        {
            if (entry.Index > currentMessage)
            {
                SetLatestMessage(entry, zState);
            }
        }

        currentMessage = latest.Index;
    }

    private void RefreshExistingEntries()
    {
        visibleEntries.Clear();
        nonVisibleEntries.Clear();
        for (int i = 0; i < entries.Count; ++i)
        {
            ChatLogOverlayEntryView entry = entries[i];
            // Visibility is judged against the current scroll clip area, using positions from the
            // last layout pass.
            bool shouldBeVisible = IsEntryVisible(entry);
            if (shouldBeVisible)
            {
                visibleEntries.Add(entry);
                if (!entry.Visible)
                {
                    entry.SetVisible();
                }

                // Only visible entries re-read player names, so name changes reach off-screen
                // entries once they scroll back in.
                entry.RefreshView();
            }
            else
            {
                nonVisibleEntries.Add(entry);
                if (entry.Visible)
                {
                    entry.SetNonVisible();
                }
            }
        }
    }

    private void RefreshPortraitImages(ChatLogOverlayState zState)
    {
        if (zState.ViewState == ChatLogOverlayState.eViewState.FULL)
        {
            // Outside a party game, neither the local portrait nor any entry portrait is updated.
            if (!SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
            {
                return;
            }

            UpdateLocalPlayerPortrait();

            foreach (ChatLogOverlayEntryView entry in VisibleEntries)
            {
                UpdateEntryPortrait(entry);
            }
        }
    }

    private void UpdateLocalPlayerPortrait()
    {
        PlayerDetailState localPlayer = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
        if (localPlayer == null)
        {
            return;
        }

        string playerUID = localPlayer.PlayerUUID;
        int playerId = localPlayer.PlayerId;

        // The local player's PlayerId is passed as the slot argument of the portrait lookup.
        Texture2D texture = GetPlayerPortrait(playerUID, playerId);

        if (profileImage.mainTexture != texture)
        {
            profileImage.mainTexture = texture;
        }
    }

    private void UpdateEntryPortrait(ChatLogOverlayEntryView zEntry)
    {
        Texture2D texture = GetPlayerPortrait(zEntry.PlayerUUID, zEntry.SlotId);
        zEntry.UpdatePortrait(texture);
    }

    protected override void OnDisplayNewMessage(ChatLogEntryState zLatest, ChatLogOverlayState zState)
    {
        // Compares with the UUID of the previously displayed message, which the base class records
        // only after this hook returns.
        if (IsMessageUUIDSameAsLastTime(zLatest))
        {
            ConcatenateLatestMessage(zLatest);
        }
        else
        {
            CreateNewMessageFromEntry(zLatest);
        }

        // Waits two end-of-frame yields, one more than the entry's Setup and sub-message
        // coroutines wait. This lets entry heights and sub-message restacking settle before the
        // entries are repositioned.
        StartCoroutine(CoUpdateEntries(2));
    }

    private IEnumerator CoUpdateEntries(int zFrameSkip)
    {
        while (zFrameSkip > 0)
        {
            --zFrameSkip;

            yield return new WaitForEndOfFrame();
        }

        UpdateEntries();
    }

    private void UpdateEntries()
    {
        UpdateExistingEntryPositions();
        RefreshScroll();
    }

    protected void CreateNewMessageFromEntry(ChatLogEntryState zLatest)
    {
        Texture2D texture = GetPlayerPortrait(zLatest.PlayerUUID, zLatest.SlotId);

        string playerName = zLatest.PlayerName;
        string playerPsnName = zLatest.PlayerPSNID;
        string message = zLatest.Message;
        string time = GetTimeFromTick(zLatest.SentTimestamp);
        string playerUID = zLatest.PlayerUUID;
        // The new entry is placed above this value by the entry's own delayed positioning.
        float lastEntryTopY = GetTopOfLastEntry();

        ChatLogOverlayEntryView newEntry = logEntryPrefab.gameObject.InstantiateClone<ChatLogOverlayEntryView>(entryContainer.gameObject);
        newEntry.gameObject.EnsureActive(true);

        newEntry.Setup(playerName, playerPsnName, message, time, texture, playerUID, lastEntryTopY, zLatest.PlayerId, zLatest.SlotId);

        if (entries.Count <= 0)
        {
            // The very first entry has no spacer, so its Height covers only its messages.
            newEntry.SwitchOffSpacer();
        }

        entries.Add(newEntry);
    }

    private float GetTopOfLastEntry()
    {
        ChatLogOverlayEntryView lastEntry = ListUtil.GetLast(entries);
        if (lastEntry == null)
        {
            return 0f;
        }

        return lastEntry.transform.localPosition.y;
    }

    private void UpdateExistingEntryPositions()
    {
        // Restacks from the second newest down to the oldest, putting each entry's top at the
        // newer entry's top minus the newer entry's height. For example, a newest top at 180 with
        // height 80 puts the previous top at 100.
        for (int i = entries.Count - 2; i >= 0; --i)
        {
            ChatLogOverlayEntryView lastEntry = entries[i + 1];
            ChatLogOverlayEntryView nextEntry = entries[i];
            nextEntry.transform.localPosition = new Vector3(0, lastEntry.transform.localPosition.y - lastEntry.Height, 0);
        }
    }

    private void RefreshWarningButtons(ChatLogOverlayState zState)
    {
        bool showButton = zState.ShowReturnToGameWarning;

        foreach (GameObject button in warningButtons)
        {
            if (showButton)
            {
                button.EnsureActive(true);
            }
            else
            {
                button.EnsureActive(false);
            }
        }
    }

    private bool IsMessageUUIDSameAsLastTime(ChatLogEntryState zEntry)
    {
        string uuid = zEntry.PlayerUUID;
        if (uuid == currentMessageUUID)
        {
            return true;
        }

        return false;
    }

    private void ConcatenateLatestMessage(ChatLogEntryState zEntry)
    {
        ChatLogOverlayEntryView latestEntry = ListUtil.GetLast(entries);
        // The newest entry belongs to the same player, because the UUID matched the previously
        // displayed message.
        latestEntry.CreateSubMessage(zEntry.Message);
    }

    private void RefreshScroll()
    {
        // The spacer fills whatever part of the container lies above the newest entry's top,
        // clamped at 0. For example, a container of 600 with a top at 180 gives 420; a top at 700
        // gives 0.
        float lastEntryTopY = GetTopOfLastEntry();
        float containerHeight = (float)spacerContainer.height;
        float height = containerHeight - lastEntryTopY;
        height = Mathf.Max(0, height);
        spacerWidget.height = (int)height;

        scrollView.ResetPosition();
    }

    private bool IsEntryVisible(ChatLogOverlayEntryView zEntry)
    {
        // The clip area runs from clipOffset.y down by the panel height. An entry is hidden only
        // when it lies wholly above or wholly below that range, so a partial overlap counts as
        // visible. For example, with a panel of 500 and a clipOffset.y of 0, an entry with top 180
        // and height 80 ends at 100, above 0, so it is hidden.
        float containerHeight = scrollView.panel.height;
        float containerTop = scrollView.panel.clipOffset.y;
        float containerBottom = containerTop - containerHeight;

        // entry pos is starting from its top (pivot)
        float entryHeight = zEntry.Height;
        float entryTop = zEntry.transform.localPosition.y;
        float entryBottom = entryTop - entryHeight;

        if (entryBottom > containerTop)
        {
            return false;
        }

        if (entryTop < containerBottom)
        {
            return false;
        }

        return true;
    }
}

/*
 * Base for the chat log overlay views. It records the index and player UUID of the last message
 * shown, so each subclass receives each new log entry once through OnDisplayNewMessage. Its public
 * Reset, RefreshView and LastRefresh forward to protected hooks. It also provides shared lookups
 * for time text, player existence, portraits and PSN names through the StateManager singleton.
 */
using UnityEngine;

public abstract class ChatLogOverlayLogBaseView : MonoBehaviour
{
    /// <summary>
    /// A value of -1 means no message has been shown yet.
    /// </summary>
    protected int currentMessage = -1;
    protected string currentMessageUUID = string.Empty;

    public virtual void Initialise()
    {
        // Unlike Reset, this leaves currentMessageUUID unchanged.
        currentMessage = -1;
    }

    public void Reset()
    {
        currentMessage = -1;
        currentMessageUUID = string.Empty;
        this.OnReset();
    }

    public virtual void RefreshView(ChatLogOverlayState zState)
    {
        this.OnRefreshView(zState);
    }

    public void LastRefresh()
    {
        this.OnLastRefresh();
    }

    protected abstract void OnReset();

    protected abstract void OnDisplayNewMessage(ChatLogEntryState zLatest, ChatLogOverlayState zState);

    protected void SetLatestMessage(ChatLogEntryState zLatest, ChatLogOverlayState zState)
    {
        // Only an exact repeat of the last index is filtered out; any other index, lower or
        // higher, is displayed.
        if (zLatest.Index == currentMessage)
        {
            return;
        }

        this.OnDisplayNewMessage(zLatest, zState);

        // Recorded after the hook, so during OnDisplayNewMessage these fields still describe the
        // previous message.
        currentMessage = zLatest.Index;
        currentMessageUUID = zLatest.PlayerUUID;
    }

    protected string GetTimeFromTick(long ticks)
    {
        // The value is read as DateTime ticks. The hour is not padded and the minute is padded to
        // two digits, so 9 hours and 5 minutes gives "9:05".
        System.DateTime d = new System.DateTime(ticks);
        string minute = d.Minute.ToString("00");
        return string.Empty + d.Hour + ":" + minute;
    }

    protected bool GetPlayerExists(ChatLogEntryState zLatest)
    {
        bool playerExists = false;
        PlayerDetailState playerDetailState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetPlayerDetailState(zLatest.PlayerId);
        if (playerDetailState != null)
        {
            playerExists = true;
        }

        return playerExists;
    }

    protected Texture2D GetPlayerPortrait(string zPlayerUID, int zSlotId)
    {
        Texture2D portrait = null;

        portrait = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState.GetPlayerPortrait(zPlayerUID, zSlotId);

        return portrait;
    }

    protected string GetPlayerPSNName(int zPlayerId)
    {
        PlayerDetailState playerDetailState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetPlayerDetailState(zPlayerId);
        if (playerDetailState != null)
        {
            return playerDetailState.PsnName;
        }

        return string.Empty;
    }

    protected virtual void OnLastRefresh()
    {
    }

    protected virtual void OnRefreshView(ChatLogOverlayState zState)
    {
    }

    protected virtual void OnActivate()
    {
    }
}

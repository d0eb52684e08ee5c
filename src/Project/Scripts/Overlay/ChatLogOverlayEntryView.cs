/*
 * Groups consecutive chat messages from one player into a stack of sub-message views cloned from a
 * hidden prefab, sharing one portrait texture and an optional spacer. Setup stores the player's
 * identity, creates the first sub-message, pushes the names to every sub-message, and then waits
 * one frame before sizing the container and placing the entry above the previous one. Height adds
 * up the sub-message heights, plus the spacer when it is active, each time it is read; resizing,
 * positioning and the owning list all use it. Each new sub-message starts a restack one frame
 * later that hangs older messages below the newest. RefreshView re-reads names from the shared
 * state and resizes when a sub-message reports a change.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChatLogOverlayEntryView : MonoBehaviour
{
    [SerializeField]
    private UIWidget containerWidget;

    [SerializeField]
    private ChatLogOverlayEntrySubMessageView subMessagePrefab;

    [SerializeField]
    private UITexture textureWidget;

    [SerializeField]
    private UIWidget spacerWidget;

    private string playerUUID;
    private int playerId;
    private int slotId;

    private string playerName;
    private string playerPsnName;
    private bool visible;

    /// <summary>
    /// Ordered oldest first and newest last. The last item is the one that keeps its name, and
    /// restacking works downward from it.
    /// </summary>
    private List<ChatLogOverlayEntrySubMessageView> subMessages = new List<ChatLogOverlayEntrySubMessageView>();

    public string PlayerUUID
    {
        get
        {
            return this.playerUUID;
        }
    }

    public int PlayerId
    {
        get
        {
            return this.playerId;
        }
    }

    public int SlotId
    {
        get
        {
            return this.slotId;
        }
    }

    public bool Visible
    {
        get
        {
            return visible;
        }
    }

    /// <summary>
    /// Recomputed on every read. For example, sub-messages of 40 and 30 with an active spacer of 10
    /// give 80; after SwitchOffSpacer the same entry gives 70.
    /// </summary>
    public int Height
    {
        get
        {
            int height = 0;
            foreach (ChatLogOverlayEntrySubMessageView message in subMessages)
            {
                height += message.Height;
            }

            if (spacerWidget.gameObject.activeSelf)
            {
                height += spacerWidget.height;
            }

            return height;
        }
    }

    private void Awake()
    {
        // The prefab is a template kept inactive; CreateSubMessage activates each clone it makes.
        subMessagePrefab.gameObject.EnsureActive(false);
    }

    public void Setup(string zPlayerName, string zPlayerPsnName, string zMessage, string zTime, Texture2D zTexture, string zPlayerUUID, float zLastWidgetY, int zPlayerID, int zSlotId)
    {
        this.textureWidget.mainTexture = zTexture;
        this.playerUUID = zPlayerUUID;
        this.playerId = zPlayerID;
        this.slotId = zSlotId;
        this.playerName = zPlayerName;
        this.playerPsnName = zPlayerPsnName;

        // The names must be stored before this call, because the new sub-message is set up from
        // the stored fields.
        CreateSubMessage(zMessage);
        SetUpNameEtc();
        // The position is computed only after one frame has ended, so Height includes whatever the
        // sub-messages measure by then.
        StartCoroutine(CoResizeAndPosition(1, zLastWidgetY));
    }

    private IEnumerator CoResizeAndPosition(int zFrames, float zLastWidgetY)
    {
        while (zFrames > 0)
        {
            --zFrames;

            yield return new WaitForEndOfFrame();
        }

        ResizeAndPosition(zLastWidgetY);
    }

    private void ResizeAndPosition(float zLastWidgetY)
    {
        Resize();
        // Places the entry so that its top sits Height above the previous top. For example, a
        // previous top at 100 and a height of 80 give y = 180; the owning list later restacks from
        // the newest entry.
        transform.localPosition = new Vector3(0, zLastWidgetY + Height, 0);
    }

    private void Resize()
    {
        containerWidget.height = Height;
    }

    public void SwitchOffSpacer()
    {
        // Also lowers Height by the spacer's height from then on, since Height only counts an
        // active spacer.
        spacerWidget.gameObject.EnsureActive(false);
    }

    public void RefreshView()
    {
        // Names come first from the chat log state. If detail state exists for the UUID, it
        // overrides them with DisplayName, or with Name when the profile is confirmed, and with
        // PsnName.
        ChatLogState chatLog = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.ChatLogState;
        string newPlayerName = chatLog.GetPlayerName(playerUUID);
        string newPlayerPsnName = chatLog.GetPlayerPsnName(playerUUID);
        PlayerDetailState detailState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetPlayerDetailStateFromUUID(playerUUID);
        if (detailState != null)
        {
            newPlayerName = detailState.DisplayName;
            if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.HaveConfirmedProfile())
            {
                newPlayerName = detailState.Name;
            }

            newPlayerPsnName = detailState.PsnName;
        }

        bool detailsChanged = false;
        if (newPlayerName != this.playerName)
        {
            this.playerName = newPlayerName;
            detailsChanged = true;
        }

        if (newPlayerPsnName != this.playerPsnName)
        {
            this.playerPsnName = newPlayerPsnName;
            detailsChanged = true;
        }

        // Names are pushed to the sub-messages only when one of them actually changed.
        if (detailsChanged)
        {
            SetUpNameEtc();
        }

        for (int i = 0; i < subMessages.Count; ++i)
        {
            ChatLogOverlayEntrySubMessageView subMessage = subMessages[i];
            // Resize only resets the container height, so running it several times in one pass
            // changes no positions.
            bool resize = subMessage.RefreshView();
            if (resize)
            {
                Resize();
            }
        }
    }

    public void CreateSubMessage(string zMessage)
    {
        ChatLogOverlayEntrySubMessageView newMessage = subMessagePrefab.gameObject.InstantiateClone<ChatLogOverlayEntrySubMessageView>(gameObject);
        newMessage.gameObject.EnsureActive(true);

        newMessage.SetupNameEtc(playerName, playerPsnName);
        newMessage.SetMessage(zMessage);
        // The newest message sits at y = 0, and RepositionSubMessages moves the older ones below
        // it.
        newMessage.transform.localPosition = new Vector3(0, 0);

        if (subMessages.Count > 0)
        {
            // Hides the name on the previous newest message as soon as a newer one is added.
            subMessages[subMessages.Count - 1].SetMode(ChatLogOverlayEntrySubMessageView.eMode.NO_NAME);
        }

        subMessages.Add(newMessage);

        StartCoroutine(DelayedRepositionSubMessages(1));
    }

    private IEnumerator DelayedRepositionSubMessages(int zFrameSkip)
    {
        while (zFrameSkip > 0)
        {
            --zFrameSkip;
            yield return new WaitForEndOfFrame();
        }
        RepositionSubMessages();
    }

    private void RepositionSubMessages()
    {
        // Walks from the second newest down to the oldest, placing each directly below the message
        // after it. For example, with the newest at 0 and height 30, the next sits at -30; if that
        // one has height 20, the oldest goes to -50.
        for (int i = subMessages.Count - 2; i >= 0; --i)
        {
            ChatLogOverlayEntrySubMessageView lastSubMessage = subMessages[i + 1];
            ChatLogOverlayEntrySubMessageView subMessage = subMessages[i];
            subMessage.SetMode(ChatLogOverlayEntrySubMessageView.eMode.NO_NAME);

            Vector3 subMessagePostion = new Vector3(0, lastSubMessage.transform.localPosition.y - lastSubMessage.Height, 0);
            subMessage.transform.localPosition = subMessagePostion;
        }

        Resize();
    }

    private void SetUpNameEtc()
    {
        foreach (ChatLogOverlayEntrySubMessageView message in subMessages)
        {
            message.SetupNameEtc(playerName, playerPsnName);
        }
    }

    public void SetNonVisible()
    {
        // Only the texture is cleared here; SetVisible does not restore it, and a later
        // UpdatePortrait call assigns it again.
        textureWidget.mainTexture = null;
        ToggleVisuals(false);
    }

    public void SetVisible()
    {
        ToggleVisuals(true);
    }

    private void ToggleVisuals(bool zVisible)
    {
        // The owning list reads this flag to skip redundant toggles. The spacer and container
        // widgets are not toggled.
        visible = zVisible;

        foreach (ChatLogOverlayEntrySubMessageView subMessage in subMessages)
        {
            subMessage.gameObject.SetActive(zVisible);
        }

        textureWidget.gameObject.SetActive(zVisible);
    }

    public void UpdatePortrait(Texture2D zTex)
    {
        // Assigns only when the texture differs, so repeated calls with the same portrait do
        // nothing.
        if (textureWidget.mainTexture != zTex)
        {
            textureWidget.mainTexture = zTex;
            return;
        }
    }
}

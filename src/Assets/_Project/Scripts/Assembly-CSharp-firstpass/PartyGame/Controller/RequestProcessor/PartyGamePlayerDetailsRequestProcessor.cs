/// <summary>
/// Applies player detail requests to the shared controllers. The request type picks the
/// ProcessRequest overload, and most overloads pass its fields unchanged to PartyGameController. A
/// few decide more: join requests branch on local versus network, and name updates compare against
/// the local player id in app state. Thumbnail updates resolve the player from a UUID first, and
/// would-you-rather text goes to QuestionResourcesController instead.
/// </summary>
public class PartyGamePlayerDetailsRequestProcessor : RequestProcessor
{
    public void ProcessRequest(PartyGamePlayerJoinedRequest zR)
    {
        // Only LOCAL and NETWORK are handled; any other type value falls through and does nothing.
        switch (zR.Type)
        {
            case PartyGamePlayerJoinedRequest.eType.LOCAL:
                this.SystemInterface.PartyGameController.SetLocalPlayerDetails(zR.PlayerId, zR.SlotId, zR.PlayerNetworkGUID, zR.PlayerUUID, zR.PlayerPSNID, zR.DisplayName);
                // Only the local join opens data transit, at the UDP port offset from the request;
                // network joins just register the player.
                this.SystemInterface.ConsoleConnectivityWorker.ConnectDataTransit(zR.UDPPortOffset);
                break;

            case PartyGamePlayerJoinedRequest.eType.NETWORK:
                this.SystemInterface.PartyGameController.NetworkPlayerJoined(zR.PlayerId, zR.SlotId, zR.PlayerNetworkGUID, zR.PlayerUUID, zR.PlayerPSNID, zR.DisplayName);
                break;
        }
    }

    public void ProcessRequest(PartyGamePlayerLeftRequest zR)
    {
        this.SystemInterface.PartyGameController.PlayerLeft(zR.PlayerId);
    }

    public void ProcessRequest(PartyGameAssignPlayerIdRequest zR)
    {
        this.SystemInterface.PartyGameController.AssignLocalPlayerIndex(zR.PlayerId);
    }

    public void ProcessRequest(PartyGameAssignProfileTypeRequest zR)
    {
        this.SystemInterface.PartyGameController.AssignLocalPlayerProfileType(zR.Type);
    }

    public void ProcessRequest(PartyGameSetProfileUgcAttachmentRequest zR)
    {
        this.SystemInterface.PartyGameController.SetLocalPlayerAttachedUgc(zR.UgcCreationId);
    }

    public void ProcessRequest(PartyGameClearProfileUgcAttachmentRequest zR)
    {
        this.SystemInterface.PartyGameController.ClearLocalPlayerAttachedUgc();
    }

    public void ProcessRequest(PartyGameUpdatePlayerNameRequest zR)
    {
        // The local player goes through SetLocalPlayerName, others through SetPlayerName keyed by
        // id, so a matching id never reaches the other path.
        if (zR.PlayerId == this.AppState.PartyGameState.LocalPlayerId)
        {
            this.SystemInterface.PartyGameController.SetLocalPlayerName(zR.PlayerName);
        }
        else
        {
            this.SystemInterface.PartyGameController.SetPlayerName(zR.PlayerId, zR.PlayerName);
        }
    }

    public void ProcessRequest(PartyGameUpdatePlayerPsnNameRequest zR)
    {
        this.SystemInterface.PartyGameController.SetPlayerPsnName(zR.PlayerId, zR.PlayerPsnName);
    }

    public void ProcessRequest(PartyGamePlayerRejoinDetailsUpdateRequest zR)
    {
        // All three setters target the local player; no player id from the request is used.
        this.SystemInterface.PartyGameController.SetLocalPlayerName(zR.PlayerName);
        this.SystemInterface.PartyGameController.SetLocalPlayerCardId(zR.CardId);
        this.SystemInterface.PartyGameController.SetLocalPortraitGUID(zR.PortraitId);
    }

    public void ProcessRequest(PartyGameUpdateJokersRemainingRequest zR)
    {
        this.SystemInterface.PartyGameController.ReceivedPlayerRemainingJokers(zR.PlayerId, zR.JokersRemaining);
    }

    public void ProcessRequest(PartyGameUpdateGameSessionIdRequest zR)
    {
        this.SystemInterface.PartyGameController.SetSessionId(zR.SessionId);
    }

    public void ProcessRequest(PartyGameUpdatePlayerPortraitRequest zR)
    {
        this.SystemInterface.PartyGameController.ReceivedPlayerPortrait(zR.PlayerId, zR.PortraitId, zR.Texture);
    }

    public void ProcessRequest(PartyGameUpdatePlayerPortraitThumbnailRequest zR)
    {
        PlayerDetailsState playerDetailsState = this.AppState.PartyGameState.CurrentPlayerDetailsState;
        // Thumbnail requests identify the player by UUID, so it is mapped to a PlayerId here; no
        // current details state or an unknown UUID drops the request silently.
        PlayerDetailState player = (playerDetailsState != null) ? playerDetailsState.GetPlayerDetailStateFromUUID(zR.PlayerUID) : null;
        if (player == null)
        {
            return;
        }

        // Ends in the same ReceivedPlayerPortrait call as full portrait updates, with the image
        // GUID as the portrait id.
        this.SystemInterface.PartyGameController.ReceivedPlayerPortrait(player.PlayerId, zR.ImageGUID, zR.Texture);
    }

    public void ProcessRequest(PartyGamePortraitDownloadedRequest zR)
    {
        this.SystemInterface.PartyGameController.LocalPlayerPortraitDownlaoded();
    }

    public void ProcessRequest(PartyGameUpdatePlayerTextEntryRequest zR)
    {
        this.SystemInterface.PartyGameController.ReceivedPlayerTextEntry(zR.PlayerId, zR.AnswerText);
    }

    public void ProcessRequest(PartyGameUpdateWouldYouRatherTextEntryRequest zR)
    {
        this.SystemInterface.QuestionResourcesController.SetWouldYouRatherTextEntry(zR.AnswerText, zR.AnswerId);
    }
}

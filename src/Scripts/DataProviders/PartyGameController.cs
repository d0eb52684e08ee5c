/*
 * Routes app events into the shared party-game state held by the StateManager singleton. Game,
 * scenario, round, answer and joker changes are written through the writable view of that state,
 * and per-player changes go to a private PlayerDetailsController. Both views are fetched from the
 * singleton on every access, so nothing is cached here. Round and question changes feed
 * RecordRoundStats, which either starts a new round in the session stats or fills in the current
 * one. Setting the local player's details also pulls a saved portrait id and card id from the
 * debug save-and-load singleton.
 */
using System;

/// <summary>
/// Central store for our application state, used to pass app state
/// through the flow of the app, and to attach change notifications
/// to things which will change over time, require screen change
/// calls to be made and views updated.
/// </summary>
public class PartyGameController
{
    /// <summary>
    /// Holds no fields of its own; it reads and writes the same StateManager state, so it can be
    /// created once and kept for the controller's life.
    /// </summary>
    private PlayerDetailsController playerDetailsController;

    public PartyGameController()
    {
        playerDetailsController = new PlayerDetailsController();
    }

    /// <summary>
    /// Write access to the party-game state, looked up through the singleton on each use so it
    /// follows whatever AppState currently holds.
    /// </summary>
    private IWritablePartyGameState WritableState
    {
        get
        {
            return SingletonMonoBehaviour<StateManager>.Instance.AppState.WritablePartyGameState;
        }
    }

    private PartyGameState State
    {
        get
        {
            return SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;
        }
    }

    /// <summary>
    /// Signal to the app that a new game has been started.
    /// </summary>
    public void StartGame()
    {
        SetGameState(PartyGameState.ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE);

        // Question id -1 with INVALID sets up a blank round. If there is no current round, or the
        // current round has an id of 0 or more, a new (-1, INVALID) round is started. If the
        // current id is already negative, that round is overwritten in place.
        RecordRoundStats(-1, RoundTypeEnumUtil.eRoundType.INVALID);

        ChangeScenario(Scenario.eScenarioType.HOME);
    }

    public void StartProfileCreation()
    {
        SetGameState(PartyGameState.ePartyGameState.GAME_START_PROFILE_CREATION);
        // SetProfileCreationState also switches the scenario to HOME, so profile creation always
        // begins on the home scenario at the SET_CARD step.
        SetProfileCreationState(PartyGameState.ePartyGameProfileCreationState.SET_CARD);
    }

    public void EndGame()
    {
        // Release all textures associated with other players
        PlayerDetailsState playerDetailsState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState;
        // A null player list means there is nothing to release. Textures are released before
        // Reset, while the current list is still being read.
        if (playerDetailsState != null)
        {
            foreach (PlayerDetailState playerDetailState in playerDetailsState.GetPlayerDetailStateCollection())
            {
                // Only other players' textures are removed. The local player's portrait and
                // drawing are kept, and null entries in the collection are skipped.
                if (playerDetailState != null && playerDetailState.PlayerId != SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId)
                {
                    if (playerDetailState.PlayerPortrait != null)
                    {
                        SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(playerDetailState.PlayerPortrait.TextureId, true);
                    }
                    if (playerDetailState.PlayerDrawing != null)
                    {
                        SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(playerDetailState.PlayerDrawing.TextureId, true);
                    }
                }
            }
        }

        // Set world state back to default state - not yet in game, etc
        WritableState.Reset();
    }

    /// <summary>
    /// Unlike EndGame, this releases no textures and does not reset; it only advances the session
    /// and returns to HOME.
    /// </summary>
    public void NextGameSession()
    {
        // Indicate that a new session is starting.
        WritableState.NextSession();

        // Change to the home screen state.
        ChangeScenario(Scenario.eScenarioType.HOME);
    }

    /// <summary>
    /// Signal to the app that the current screen should change to the one
    /// specified in the request.
    /// </summary>
    /// <param name="zScenario"></param>
    public void ChangeScenario(Scenario.eScenarioType zScenario)
    {
        WritableState.CurrentScenario = zScenario;
    }

    public void ChangeRound(RoundTypeEnumUtil.eRoundType zRoundType)
    {
        WritableState.CurrentRoundType = zRoundType;

        // Stats are read back from State after the write. If the current round already has a
        // question id that matches, its type is only filled in when it is still INVALID. So a type
        // change alone on a round with a set type is not recorded as a new round.
        RecordRoundStats(State.CurrentQuestionId, State.CurrentRoundType);
    }

    public void ChangeQuestion(int zCurrentQuestionId)
    {
        WritableState.CurrentQuestionId = zCurrentQuestionId;

        // Example: the current round is (5, T) and the question changes to 6. The ids differ, so a
        // new round (6, T) is started. Setting 5 again would start nothing.
        RecordRoundStats(State.CurrentQuestionId, State.CurrentRoundType);
    }

    public void NetworkPlayerJoined(int zPlayerId, int zSlotId, string zNetworkPlayerGUID, string zPlayerUUID, string zPlayerPSNID, string zDisplayName)
    {
        // If the old list holds an entry with this slot id, that entry is reinstated with the new
        // ids; otherwise a new one is created. Either way it is then marked REMOTE by player id.
        playerDetailsController.CreatePlayerDetailState(zPlayerId, zSlotId, zNetworkPlayerGUID, zPlayerUUID, zPlayerPSNID, zDisplayName);

        playerDetailsController.SetPlayerNetworkState(
            zPlayerId,
            PlayerDetailState.ePlayerNetworkState.REMOTE);
    }

    public void SetLocalPlayerDetails(int zPlayerId, int zSlotId, string zPlayerNetworkGUID, string zPlayerUUID, string zPlayerPSNID, string zDisplayName)
    {
        int localPlayerId = State.LocalPlayerId;

        PlayerDetailState playerDetailState = State.CurrentPlayerDetailsState.GetPlayerDetailState(localPlayerId);
        // An existing local entry is re-keyed. The slot is set first, while the entry can still be
        // found under the old local id, and only then the player id is changed. Otherwise a fresh
        // entry is created with all the given details.
        if (playerDetailState != null)
        {
            playerDetailsController.SetPlayerSlotId(localPlayerId, zSlotId);
            playerDetailsController.SetPlayerPlayerId(localPlayerId, zPlayerId);
        }
        else
        {
            playerDetailsController.CreatePlayerDetailState(zPlayerId, zSlotId, zPlayerNetworkGUID, zPlayerUUID, zPlayerPSNID, zDisplayName);
        }

        WritableState.CurrentPlayerDetailsState.SanityCheck();

        // Looked up by zPlayerId, which the entry carries in both branches by this point.
        playerDetailsController.SetPlayerNetworkState(
            zPlayerId,
            PlayerDetailState.ePlayerNetworkState.LOCAL);

        // Set before the GetLocalPlayer lookup below.
        WritableState.LocalPlayerId = zPlayerId;

        PlayerDetailState localPlayer = State.CurrentPlayerDetailsState.GetLocalPlayer();

        IWritablePlayerDetailState ps = localPlayer;

        // The saved portrait and card ids replace whatever the entry held. In the re-key branch
        // this overwrites the values the existing entry carried.
        string oldPortraitId = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.GetOldPortraitId();
        string oldCardId = SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.GetOldCardId();

        // The local entry's PlayerPortrait object is written without a null check, so it must
        // exist.
        ps.PlayerPortrait.TextureId = oldPortraitId;
        ps.CardId = oldCardId;

        ps.PsnName = zPlayerPSNID;
        ps.PlayerUUID = zPlayerUUID;
        ps.DisplayName = zDisplayName;
    }

    public void AssignLocalPlayerIndex(int zPlayerId)
    {
        // The lookup uses the previous LocalPlayerId, so the existing entry is re-keyed before
        // LocalPlayerId itself changes below.
        PlayerDetailState playerDetailState = State.CurrentPlayerDetailsState.GetPlayerDetailState(State.LocalPlayerId);

        if (playerDetailState != null)
        {
            playerDetailsController.SetPlayerPlayerId(State.LocalPlayerId, zPlayerId);
        }

        WritableState.LocalPlayerId = zPlayerId;

        // The fallback entry is created only when there is no player list at all. It gets slot -1,
        // fixed network and PSN strings, the device id as UUID and an empty display name, and is
        // marked LOCAL.
        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentPlayerDetailsState == null)
        {
            string localPlayerNetworkGUID = "localPlayer";
            string localPlayerPSNID = "localPlayer_PSNID";

            playerDetailsController.CreatePlayerDetailState(zPlayerId, -1, localPlayerNetworkGUID, DeviceUIDUtil.DeviceUID, localPlayerPSNID, String.Empty);

            playerDetailsController.SetPlayerNetworkState(zPlayerId, PlayerDetailState.ePlayerNetworkState.LOCAL);
        }
    }

    public void SetLocalPlayerName(string zPlayerName)
    {
        WritableState.LocalPlayerName = zPlayerName;

        // PlayerDetailsController.SetPlayerName also saves the name through the debug store when
        // the id equals LocalPlayerId.
        SetPlayerName(State.LocalPlayerId, zPlayerName);
    }

    public void SetPlayerName(int zPlayerId, string zPlayerName)
    {
        playerDetailsController.SetPlayerName(zPlayerId, zPlayerName);
    }

    public void SetPlayerUUID(int zPlayerId, string zPlayerUUID)
    {
        playerDetailsController.SetPlayerUUID(zPlayerId, zPlayerUUID);
    }

    public void SetPlayerPsnName(int zPlayerId, string zPlayerPsnName)
    {
        playerDetailsController.SetPlayerPsnName(zPlayerId, zPlayerPsnName);
    }

    public void SetPlayerDisplayName(int zPlayerId, string zPlayerDisplayName)
    {
        playerDetailsController.SetPlayerDisplayName(zPlayerId, zPlayerDisplayName);
    }

    public void SetLocalPlayerCardId(string zCardId)
    {
        // The debug card-id save in SetPlayerCardId runs even if no local entry is found.
        playerDetailsController.SetPlayerCardId(State.LocalPlayerId, zCardId);
    }

    public void SetLocalPlayerAttachedUgc(string zUgcCreationId)
    {
        WritableState.SelectedUGCId = zUgcCreationId;
    }

    public void ClearLocalPlayerAttachedUgc()
    {
        // The UGC selection lives on the game state, not on the player entry; null marks it as
        // cleared.
        WritableState.SelectedUGCId = null;
    }

    public void ReceivedPlayerRemainingJokers(int zPlayerId, int zJokersRemaining)
    {
        playerDetailsController.SetJokersRemainingPlayerDetailState(zPlayerId, zJokersRemaining);
    }

    public void ReceivedPlayerPortrait(int zPlayerId, string zImageId, TextureHolder zImage)
    {
        // The texture is stored and saved under zImageId. The player must exist, because the
        // lookup result is used without a check.
        playerDetailsController.SetPlayerPortrait(zPlayerId, zImageId, zImage);
    }

    public void ReceivedPlayerTextEntry(int zPlayerId, string zTextEntry)
    {
        playerDetailsController.SetPlayerTextEntry(zPlayerId, zTextEntry);
    }

    public void PlayerLeft(int zPlayerId)
    {
        // The entry moves to the old list rather than being discarded, so a later join on the same
        // slot can reinstate it.
        playerDetailsController.RemovePlayer(zPlayerId);
    }

    public void SetGameState(PartyGameState.ePartyGameState zState)
    {
        WritableState.GameState = zState;
    }

    public void SetProfileCreationState(PartyGameState.ePartyGameProfileCreationState zState)
    {
        WritableState.ProfileCreationState = zState;
        // Every profile step change forces the HOME scenario as well.
        ChangeScenario(Scenario.eScenarioType.HOME);
    }

    public void SetChosenAnswer(int zId = -1)
    {
        // Calling with no argument stores -1.
        WritableState.ChosenAnswerId = zId;
    }

    public void SetTextEntryAnswer(string zAnswer)
    {
        WritableState.TextEntryAnswer = zAnswer;
    }

    public void SetJokersEnabled(bool zEnabled)
    {
        WritableState.JokersEnabled = zEnabled;
    }

    public void SetJokerUsed(bool zUsed)
    {
        WritableState.JokerUsed = zUsed;
    }

    public void SetAnswerSent(bool zAnswerSent)
    {
        WritableState.AnswerSent = zAnswerSent;
    }

    public void SetJokerSent(bool zJokerSent)
    {
        WritableState.JokerSent = zJokerSent;
    }

    public void IncreaseNumJokersUsedInPartyGame()
    {
        WritableState.NumJokerUsedInPartyGame++;
    }

    public void SetActivitySent(bool zActivitySent)
    {
        WritableState.ActivitySent = zActivitySent;
    }

    public void SetTopDrawerPhotoInfoPanelExtraText(string zExtraText)
    {
        WritableState.TopDrawerPhotoInfoPanelExtraText = zExtraText;
    }

    public void SetSessionId(string zSessionId)
    {
        // ASSUMPTIONS
        // 1. There's only one instance of the party game that will overlap with another,
        //  so the last received Session ID is valid
        WritableState.SessionId = zSessionId;

        // The id is copied onto the session stats too. A later NewRound on those stats overwrites
        // their SessionId with a fixed string, while WritableState.SessionId keeps this value.
        IWritablePartyGameSessionStats sessionStats = State.SessionStats;
        sessionStats.SessionId = zSessionId;
    }

    public void ReinstatePlayerDetailState(PlayerDetailState zState)
    {
        playerDetailsController.ReinstatePlayerDetailState(zState);
    }

    public void ReinstatePlayerDetailStateDisconnected(PlayerDetailState zState)
    {
        playerDetailsController.ReinstatePlayerDetailStateDisconnected(zState);
    }

    public void AssignLocalPlayerProfileType(PlayerDetailState.eProfileType zProfileType)
    {
        WritableState.LocalPlayerProfileType = zProfileType;
    }

    public void SetLocalPortraitGUID(string zPortraitId)
    {
        SingletonMonoBehaviour<DebugGameDataSaveAndLoad>.Instance.SavePortraitID(zPortraitId);

        IWritablePlayerDetailState p = State.CurrentPlayerDetailsState.GetLocalPlayer();

        p.PlayerPortrait.TextureId = zPortraitId;
    }

    public void TogglePlayerProfileType()
    {
        // GUEST and EXISTING swap with each other. Any other current type falls to the default
        // case and becomes GUEST.
        PlayerDetailState.eProfileType newProfileType = PlayerDetailState.eProfileType.GUEST;

        switch (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerProfileType)
        {
            case PlayerDetailState.eProfileType.GUEST:
                newProfileType = PlayerDetailState.eProfileType.EXISTING;
                break;

            case PlayerDetailState.eProfileType.EXISTING:
                newProfileType = PlayerDetailState.eProfileType.GUEST;
                break;

            default:
                break;
        }

        AssignLocalPlayerProfileType(newProfileType);
    }

    public void ToggleSkipProfileInput()
    {
        bool skipProfileInput = State.SkipProfileInput;

        WritableState.SkipProfileInput = !skipProfileInput;
    }

    public void SetSkipProfileSelfieIndex(int zSelfieIndex)
    {
        WritableState.SkipProfileSelfieIndex = zSelfieIndex;
    }

    public void SetSkipProfileUgcScenario(Scenario.eScenarioType zScenario)
    {
        WritableState.SkipProfileUgcScenario = zScenario;
    }

    public void SetSkipProfileUgcType(eUgcChallengeType zType)
    {
        WritableState.SkipProfileUgcType = zType;
    }

    public void SetMimicTarget(string zImageGuid)
    {
        WritableState.MimicTargetImageGuid = zImageGuid;
    }

    public void JokerSpent()
    {
        IWritablePlayerDetailState p = State.CurrentPlayerDetailsState.GetLocalPlayer();

        // There is no lower bound: with 0 remaining this stores -1.
        int remaining = p.JokersRemaining - 1;

        p.JokersRemaining = remaining;
    }

    public void Pause()
    {
        WritableState.Paused = true;
    }

    public void UnPause()
    {
        WritableState.Paused = false;
    }

    public void ClearPlayerPortrait(int zPlayerId)
    {
        playerDetailsController.ClearPlayerPortrait(zPlayerId);
    }

    public void SetPartyGameOnlineStatus(bool zOnline)
    {
        WritableState.Online = zOnline;
    }

    public void SetPartyGameUgcEnabledStatus(eUgcEnabledState zState)
    {
        WritableState.UgcEnabled = zState;
    }

    public void SetQuickDrawStateDetails(string zImageGUID, string zHeading, string zDescription, string zPlayerName)
    {
        WritableState.QuickDrawState.ImageGUID = zImageGUID;
        WritableState.QuickDrawState.Heading = zHeading;
        // Each "{0}" becomes the player name wrapped in [u]...[/u]. For example, "Copy {0}" with
        // name "P1" gives "Copy [u]P1[/u]". A null description throws.
        WritableState.QuickDrawState.Description = zDescription.Replace("{0}", "[u]" + zPlayerName + "[/u]");
    }

    public void SetQuickDrawRemainingDrawings(int zRemaining)
    {
        WritableState.QuickDrawState.RemainingDrawings = zRemaining;
    }

    public void LocalPlayerPortraitDownlaoded()
    {
        // Unity's Time.time: seconds since startup, taken at the start of the current frame.
        WritableState.LocalPortraitDownloadedTime = UnityEngine.Time.time;
    }

    public void SetConnectionStatus(ePartyGameConnectionStatus zStatus)
    {
        WritableState.ConnectionState.Status = zStatus;
    }

    public void SetGameID(string zGameID)
    {
        WritableState.GameId = zGameID;
    }


    // Internal methods - encapsulate high level stuff
    private void RecordRoundStats(int zQuestionId, RoundTypeEnumUtil.eRoundType zRoundType)
    {
        // There are three cases. With no current round, a new round is started. With a current
        // question id of 0 or more, a new round starts only if the id differs, and an INVALID type
        // on the existing round is filled in first. With a negative id, both fields are
        // overwritten in place.
        bool doNewRound = false;
        IWritablePartyGameSessionStats sessionStats = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.SessionStats;

        IWritablePartyGameRoundStats roundStats = sessionStats.CurrentRound;
        if (roundStats == null)
        {
            // No current round, so do a new round.
            doNewRound = true;
        }
        else if (roundStats.QuestionId >= 0)
        {
            // A question id has been set - if any of the details can be changed then do a new round.
            if (roundStats.QuestionId != zQuestionId)
            {
                doNewRound = true;
            }

            // Specific item being set, so don't need to start a new round - okay to change RoundType on the fly
            if (roundStats.RoundType == RoundTypeEnumUtil.eRoundType.INVALID)
            {
                roundStats.RoundType = zRoundType;
            }
        }
        else
        {
            // No Question ID set, so update
            roundStats.QuestionId = zQuestionId;
            // Example: after StartGame the round is (-1, INVALID). ChangeQuestion(3) turns it into
            // (3, current type) instead of adding a second round.
            roundStats.RoundType = zRoundType;
        }

        if (doNewRound == true)
        {
            // NewRound appends the round to the session's list and makes it current.
            sessionStats.NewRound(zQuestionId, zRoundType);
            roundStats = sessionStats.CurrentRound;
        }
    }
}

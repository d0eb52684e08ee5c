/*
 * Holds the local client's view of one party game: the current phase, question and round, the
 * local player's identity and answer, joker flags, the player lists, the chat log and the
 * quick-draw and connection sub-states. Readers use the public getters, and every change goes
 * through the explicit IWritablePartyGameState implementation, which also provides Reset and
 * NextSession. The constructor and Reset both run SetUpInitialValues. NextSession clears only the
 * per-session fields and keeps the players, identity, online flag and statistics. The predicate
 * methods at the end sort gameState into three groups: outside a game, in profile creation, and
 * game running.
 */
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class PartyGameState : SaveableState, IWritablePartyGameState
{
    /// <summary>
    /// Numbering starts at 1, so the zero value an unassigned enum field holds matches no named
    /// member; SetUpInitialValues and NextSession both set START explicitly.
    /// </summary>
    public enum ePartyGameProfileCreationState
    {
        START = 1,
        SET_NAME,
        SET_CARD,
        SET_PHOTO,
        COMPLETE,
    }

    /// <summary>
    /// Members without explicit values are numbered by position, from 0 for NONE up to 18 for
    /// QUICK_DRAW_PHOTO, so inserting a member shifts every later number.
    /// GAME_STARTED_WAIT_FOR_PROFILE is pinned to 103 and keeps that value. Any value kept as a
    /// number depends on this order.
    /// </summary>
    public enum ePartyGameState
    {
        NONE,
        GAME_NOT_STARTED,
        GAME_ENDED,
        GAME_START_PROFILE_CREATION,
        GAME_START_PROFILE_CONFIRMED,
        QUESTION_ANSWERS,
        QUESTION_CONTINUE,
        DRAWING_TAKE_PHOTO,
        DRAWING_WAIT,
        DRAWING_DRAWING,
        TEXT_ENTRY,
        WAIT_FOR_PLAYERS_DRAWINGS,
        WAIT_BETWEEN_QUESTION,
        WAIT_FOR_PLAYERS_TEXT_ENTRIES,
        RECONNECTED_WAIT_FOR_NEXT_QUESTION,
        CHOOSE_UGC,
        GAME_SHOW_START_BUTTON,
        MIMIC_PHOTO,
        QUICK_DRAW_PHOTO,
        GAME_STARTED_WAIT_FOR_PROFILE = 103,
    }

    /// <summary>
    /// These are static, so every instance shares them and they are not part of the JSON output;
    /// nothing in this class checks values against them.
    /// </summary>
    public static int MAX_NUM_PLAYERS = 6;
    public static int MIN_NUM_PLAYERS = 1;
    public static int MIN_NAME_LENGTH = 1;
    public static int MIN_CHAT_LENGTH = 1;

    /// <summary>
    /// Fields without JsonProperty are not saved: this one, gameId, the skipProfile fields,
    /// sessionStats, localPortraitDownloadedTime and connectionState. Json.NET builds the object
    /// through the parameterless constructor, so after a load these hold what SetUpInitialValues or
    /// their initializer gave them.
    /// </summary>
    private Scenario.eScenarioType currentScenario = Scenario.eScenarioType.NONE;
    [JsonProperty] private RoundTypeEnumUtil.eRoundType currentRoundType;
    [JsonProperty] private int currentQuestionId;
    [JsonProperty] private PlayerDetailsState currentPlayerDetailsState;
    [JsonProperty] private PlayerDetailsState oldPlayerDetailsState;
    /// <summary>
    /// Initializers on fields that SetUpInitialValues also assigns are overwritten at once, because
    /// the constructor runs it right after them.
    /// </summary>
    [JsonProperty] private string localPlayerName = string.Empty;
    [JsonProperty] private int localPlayerId = -1;
    /// <summary>
    /// Serialized and kept by NextSession, unlike gameId, which is neither saved nor kept.
    /// </summary>
    [JsonProperty] private string sessionId = string.Empty;
    private string gameId = string.Empty;
    [JsonProperty] private ePartyGameState gameState;
    /// <summary>
    /// Set to -1 by SetUpInitialValues and NextSession, which overrides the implicit 0.
    /// </summary>
    [JsonProperty] private int chosenAnswerId;
    [JsonProperty] private string textEntryAnswer = string.Empty;
    [JsonProperty] private bool jokersEnabled = true;
    [JsonProperty] private bool jokerUsed;
    [JsonProperty] private bool answerSent;
    [JsonProperty] private ePartyGameProfileCreationState profileCreationState;
    /// <summary>
    /// Reset sets EXISTING, which has the same value as the PARTY_USER and None aliases;
    /// NextSession keeps the current value.
    /// </summary>
    [JsonProperty] private PlayerDetailState.eProfileType localPlayerProfileType;
    [JsonProperty] private string selectedUGCId = string.Empty;
    [JsonProperty] private bool jokerSent;
    private bool skipProfileInput;
    /// <summary>
    /// SetUpInitialValues never assigns this field, so the -1 comes only from the initializer, and
    /// neither Reset nor NextSession restores it once it has been set through the interface.
    /// </summary>
    private int skipProfileSelfieIndex = (-1);
    private Scenario.eScenarioType skipProfileUgcScenario = Scenario.eScenarioType.NONE;
    private eUgcChallengeType skipProfileUgcType;
    /// <summary>
    /// The initializer gives an empty string, but SetUpInitialValues and NextSession store null, so
    /// MimicTargetTextureId reads null after construction, Reset or a new session.
    /// </summary>
    [JsonProperty] private string mimicTargetImageGuid = string.Empty;
    [JsonProperty] private int numJokerUsedInPartyGame;
    [JsonProperty] private ChatLogState chatLogState;

    /// <summary>
    /// activitySent and the two info-panel texts are serialized, but neither SetUpInitialValues nor
    /// NextSession touches them, so they keep their value until written through the interface.
    /// </summary>
    [JsonProperty]
    private bool activitySent;
    private PartyGameSessionStats sessionStats;
    [JsonProperty]
    private string currentInfoPanelExtraText;
    [JsonProperty]
    private string topDrawerPhotoInfoPanelExtraText;
    [JsonProperty]
    private bool paused;
    [JsonProperty]
    private bool online; //Started online game, offline party games have this set to false.

    [JsonProperty]
    private PartyGameQuickDrawState quickDrawState;
    private float localPortraitDownloadedTime;
    private PartyGameConnectionState connectionState;
    [JsonProperty]
    private eUgcEnabledState ugcEnabled = eUgcEnabledState.ENABLED;

    //--------------------------------------------------------------------------------------------
    public PartyGameState()
    {
        // Leaves the object in GAME_NOT_STARTED with fresh player lists, chat log and sub-states,
        // so IsInPartyGame is false until the phase is changed.
        SetUpInitialValues();
    }

    //--------------------------------------------------------------------------------------------
    public Scenario.eScenarioType CurrentScenario
    {
        // Public properties only read; each setter sits in the explicit IWritablePartyGameState
        // implementation below, so code must hold the object through that interface to change it.
        get
        {
            return(currentScenario);
        }
    }

    //--------------------------------------------------------------------------------------------
    public RoundTypeEnumUtil.eRoundType CurrentRoundType
	{
		get
		{
            return(currentRoundType);
		}
	}

    //--------------------------------------------------------------------------------------------
    public int CurrentQuestionId
	{
		get
		{
			return(currentQuestionId);
		}
	}

	//--------------------------------------------------------------------------------------------
	public PlayerDetailsState CurrentPlayerDetailsState
	{
		get
		{
			// Returns the live object, so changes made through it alter this state; Reset swaps in
			// a new instance.
			return currentPlayerDetailsState;
		}
	}

	//--------------------------------------------------------------------------------------------
	public PlayerDetailsState OldPlayerDetailsState
	{
		get
		{
			return (oldPlayerDetailsState);
		}
	}

	//--------------------------------------------------------------------------------------------
	public string LocalPlayerName
	{
		get
		{
			return (localPlayerName);
		}
	}

	//--------------------------------------------------------------------------------------------
	public int LocalPlayerId
	{
		get
		{
			return (localPlayerId);
		}
	}

	//--------------------------------------------------------------------------------------------
	public string SessionId
	{
		get
		{
			return (sessionId);
		}
	}

	//--------------------------------------------------------------------------------------------
	public string GameId
	{
		get
		{
			return (gameId);
		}
	}

	//--------------------------------------------------------------------------------------------
	public ePartyGameState GameState
	{
		get
		{
			return gameState;
		}
	}

	//--------------------------------------------------------------------------------------------
	public ePartyGameProfileCreationState ProfileCreationState
	{
		get
		{
			return (profileCreationState);
		}
	}

	//--------------------------------------------------------------------------------------------
	public int ChosenAnswerId
	{
		get
		{
			return (chosenAnswerId);
		}
	}

	//--------------------------------------------------------------------------------------------
	public string TextEntryAnswer
	{
		get
		{
			return (textEntryAnswer);
		}
	}

	//--------------------------------------------------------------------------------------------
	public bool JokersEnabled
	{
		get
		{
			// Defaults to true and survives NextSession; only Reset or the setter changes it.
			return jokersEnabled;
		}
	}

	//--------------------------------------------------------------------------------------------
	public bool JokerUsed
	{
		get
		{
			return jokerUsed;
		}
	}

	//--------------------------------------------------------------------------------------------
	public bool AnswerSent
	{
		get
		{
			// Cleared by Reset and NextSession, along with jokerUsed and jokerSent.
			return answerSent;
		}
	}

	//--------------------------------------------------------------------------------------------
	public bool JokerSent
	{
		get
		{
			return jokerSent;
		}
	}

	//--------------------------------------------------------------------------------------------
	public bool ActivitySent
	{
		get
		{
			return (activitySent);
		}
	}

	//--------------------------------------------------------------------------------------------
	public string SelectedUGCId
	{
		get
		{
			return (selectedUGCId);
		}
	}

	//--------------------------------------------------------------------------------------------
	public PartyGameSessionStats SessionStats
	{
		get
		{
			// Created by SetUpInitialValues and not replaced by NextSession, so whatever it
			// accumulates carries over from one session to the next until Reset; it is not saved.
			return (sessionStats);
		}
	}

    //--------------------------------------------------------------------------------------------
    public PlayerDetailState.eProfileType LocalPlayerProfileType
	{
		get
		{
			return (localPlayerProfileType);
		}
	}

	//--------------------------------------------------------------------------------------------
	public bool SkipProfileInput
	{
		get
		{
			return(skipProfileInput);
		}
	}

	//--------------------------------------------------------------------------------------------
	public string MimicTargetTextureId
	{
		get
		{
			return(mimicTargetImageGuid);
		}
	}

	//--------------------------------------------------------------------------------------------
	public int NumJokerUsedInPartyGame
	{
		get
		{
			return(numJokerUsedInPartyGame);
		}
	}

	//--------------------------------------------------------------------------------------------
	public string CurrentInfoPanelExtraText
	{
		get
		{
			return(currentInfoPanelExtraText);
		}
	}

	//--------------------------------------------------------------------------------------------
	public string TopDrawerPhotoInfoPanelExtraText
	{
		get
		{
			return(topDrawerPhotoInfoPanelExtraText);
		}
	}

	//--------------------------------------------------------------------------------------------
	public ChatLogState ChatLogState
	{
		get
		{
			// Replaced by a new empty log on both Reset and NextSession.
			return (chatLogState);
		}
	}
	
	//--------------------------------------------------------------------------------------------
	public bool Paused
	{
		get
		{
			// Cleared by both Reset and NextSession.
			return(paused);
		}
	}

	//--------------------------------------------------------------------------------------------
	public bool Online
	{
		get
		{
			return(online);
		}
	}
	
	//--------------------------------------------------------------------------------------------
	public PartyGameQuickDrawState QuickDrawState
	{
		get
		{
			return(quickDrawState);
		}
	}

	//--------------------------------------------------------------------------------------------
	public float LocalPortraitDownloadedTime
	{
		get
		{
			// Set to zero by Reset and NextSession and not saved; nothing in this class reads it.
			return(localPortraitDownloadedTime);
		}
	}

	//--------------------------------------------------------------------------------------------
	public PartyGameConnectionState ConnectionState
	{
		get
		{
			return(connectionState);
		}
	}

	//--------------------------------------------------------------------------------------------
	public eUgcEnabledState UgcEnabled
	{
		get
		{
			return(ugcEnabled);
		}
	}

	//--------------------------------------------------------------------------------------------
	public int SkipProfileSelfieIndex
	{
		get
		{
			return(skipProfileSelfieIndex);
		}
	}

	//--------------------------------------------------------------------------------------------
	public Scenario.eScenarioType SkipProfileUgcScenario
	{
		get
		{
			return(skipProfileUgcScenario);
		}
	}

	//--------------------------------------------------------------------------------------------
	public eUgcChallengeType SkipProfileUgcType
	{
		get
		{
			return(skipProfileUgcType);
		}
	}

	#region IWritablePartyGameState implementation

    //--------------------------------------------------------------------------------------------
    Scenario.eScenarioType IWritablePartyGameState.CurrentScenario
    {
        // These explicit implementations are reachable only through an IWritablePartyGameState
        // reference, and each getter returns the same field as the matching public property.
        get
        {
            return (currentScenario);
        }

        set
        {
            currentScenario = value;
        }
    }
    //--------------------------------------------------------------------------------------------
    RoundTypeEnumUtil.eRoundType IWritablePartyGameState.CurrentRoundType
	{
		get
		{
			return(currentRoundType);
		}

		set
		{
			currentRoundType=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	int IWritablePartyGameState.CurrentQuestionId
	{
		get
		{
            return (currentQuestionId);
		}

		set
		{
            currentQuestionId = value;
		}
	}

	//--------------------------------------------------------------------------------------------
	PlayerDetailsState IWritablePartyGameState.CurrentPlayerDetailsState
	{
		get
		{
			return currentPlayerDetailsState;
		}

		set
		{
			// Replaces the whole player list object; code still holding the previous object keeps
			// the old list.
			currentPlayerDetailsState = value;
		}
	}

	//--------------------------------------------------------------------------------------------
	PlayerDetailsState IWritablePartyGameState.OldPlayerDetailsState
	{
		get
		{
			return (oldPlayerDetailsState);
		}

		set
		{
			oldPlayerDetailsState = value;
		}
	}

	//--------------------------------------------------------------------------------------------
	string IWritablePartyGameState.LocalPlayerName
	{
		get
		{
			return(localPlayerName);
		}

		set
		{
			localPlayerName=value;
        }
	}

	//--------------------------------------------------------------------------------------------
	int IWritablePartyGameState.LocalPlayerId
	{
		get
		{
			return(localPlayerId);
		}
		set
		{
			localPlayerId=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	string IWritablePartyGameState.SessionId
	{
		get
		{
			return(sessionId);
		}

		set
		{
			sessionId=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	string IWritablePartyGameState.GameId
	{
		get
		{
			return (gameId);
		}

		set
		{
			// Not saved, and cleared by NextSession while sessionId is kept.
			gameId = value;
		}
	}

	//--------------------------------------------------------------------------------------------
	ePartyGameState IWritablePartyGameState.GameState
	{
		get
		{
			return gameState;
		}

		set
		{
			// All the predicate methods below derive their answer from this field, with
			// IsInOnlinePartyGame also reading online.
			gameState=value;
        }
	}

	//--------------------------------------------------------------------------------------------
	ePartyGameProfileCreationState IWritablePartyGameState.ProfileCreationState
	{
		get
		{
			return (profileCreationState);
		}

		set
		{
			profileCreationState=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	int IWritablePartyGameState.ChosenAnswerId
	{
		get
		{
			return chosenAnswerId;
		}

		set
		{
			chosenAnswerId=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	string IWritablePartyGameState.TextEntryAnswer
	{
		get
		{
			return textEntryAnswer;
		}

		set
		{
			textEntryAnswer=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	bool IWritablePartyGameState.JokersEnabled
	{
		get
		{
			return jokersEnabled;
		}

		set
		{
			jokersEnabled=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	bool IWritablePartyGameState.JokerUsed
	{
		get
		{
			return jokerUsed;
		}

		set
		{
			jokerUsed=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	bool IWritablePartyGameState.AnswerSent
	{
		get
		{
			return answerSent;
		}

		set
		{
			answerSent=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	bool IWritablePartyGameState.JokerSent
	{
		get
		{
			return jokerSent;
		}

		set
		{
			jokerSent=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	string IWritablePartyGameState.SelectedUGCId
	{
		get
		{
			return (selectedUGCId);
		}

		set
		{
			selectedUGCId=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	PlayerDetailState.eProfileType IWritablePartyGameState.LocalPlayerProfileType
	{
		get
		{
			return(localPlayerProfileType);
		}

		set
		{
			localPlayerProfileType=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	IWritablePartyGameSessionStats IWritablePartyGameState.SessionStats
	{
		// There is no setter; the existing PartyGameSessionStats instance is returned through its
		// writable interface, so callers update it in place.
		get
		{
			return(sessionStats);
		}
	}

	//--------------------------------------------------------------------------------------------
	bool IWritablePartyGameState.SkipProfileInput
	{
		get
		{
			return(skipProfileInput);
		}

		set
		{
			skipProfileInput=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	string IWritablePartyGameState.MimicTargetImageGuid
	{
		get
		{
			return(mimicTargetImageGuid);
		}

		set
		{
			mimicTargetImageGuid=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	int IWritablePartyGameState.NumJokerUsedInPartyGame
	{
		get
		{
			return(numJokerUsedInPartyGame);
		}

		set
		{
			numJokerUsedInPartyGame=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	bool IWritablePartyGameState.ActivitySent
	{
		get
		{
			return (activitySent);
		}
	
		set
		{
			activitySent = value;
		}
    }
	
	//--------------------------------------------------------------------------------------------
	string IWritablePartyGameState.CurrentInfoPanelExtraText
	{
		get
		{
			return(currentInfoPanelExtraText);
		}
	
		set
		{
			currentInfoPanelExtraText=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	string IWritablePartyGameState.TopDrawerPhotoInfoPanelExtraText
	{
		get
		{
			return(topDrawerPhotoInfoPanelExtraText);
		}
	
		set
		{
			topDrawerPhotoInfoPanelExtraText=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	bool IWritablePartyGameState.Paused
	{
		get
		{
			return(paused);
		}
	
		set
		{
			paused=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	bool IWritablePartyGameState.Online
	{
		get
		{
			return(online);
		}
	
		set
		{
			online=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	IWritablePartyGameQuickDrawState IWritablePartyGameState.QuickDrawState
	{
		get
		{
			return(quickDrawState);
		}
	}

	//--------------------------------------------------------------------------------------------
	float IWritablePartyGameState.LocalPortraitDownloadedTime
	{
		get
		{
			return(localPortraitDownloadedTime);
		}
	
		set
		{
			localPortraitDownloadedTime=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	IWritablePartyGameConnectionState IWritablePartyGameState.ConnectionState
	{
		get
		{
			return(connectionState);
		}
	}

	//--------------------------------------------------------------------------------------------
	eUgcEnabledState IWritablePartyGameState.UgcEnabled
	{
		get
		{
			return(ugcEnabled);
		}
	
		set
		{
			ugcEnabled=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	int IWritablePartyGameState.SkipProfileSelfieIndex
	{
		get
		{
			return(skipProfileSelfieIndex);
		}
	
		set
		{
			skipProfileSelfieIndex=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	Scenario.eScenarioType IWritablePartyGameState.SkipProfileUgcScenario
	{
		get
		{
			return(skipProfileUgcScenario);
		}
	
		set
		{
			skipProfileUgcScenario=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	eUgcChallengeType IWritablePartyGameState.SkipProfileUgcType
	{
		get
		{
			return(skipProfileUgcType);
		}

		set
		{
			skipProfileUgcType=value;
		}
	}

	//--------------------------------------------------------------------------------------------
	void IWritablePartyGameState.Reset()
	{
		// A full reset. Unlike NextSession, it also clears the local player's name and id,
		// sessionId, online, jokersEnabled, ugcEnabled, the profile type, skipProfileInput and the
		// skip-profile scenario and type. It also replaces both player lists and creates new
		// stats, quick-draw and connection objects.
		SetUpInitialValues();
	}
	#endregion

	//--------------------------------------------------------------------------------------------
	public bool IsInPartyGame()
	{
		// NONE, GAME_NOT_STARTED and GAME_ENDED mean outside a game. Every other named member
		// means inside one, including the reconnection wait and the GAME_STARTED_WAIT_FOR_PROFILE
		// phase that NextSession sets.
		switch( GameState )
		{
		case ePartyGameState.NONE:
		case ePartyGameState.GAME_NOT_STARTED:
		case ePartyGameState.GAME_ENDED:
			return(false);

		case ePartyGameState.GAME_START_PROFILE_CREATION:
		case ePartyGameState.GAME_START_PROFILE_CONFIRMED:
		case ePartyGameState.QUESTION_ANSWERS:
		case ePartyGameState.QUESTION_CONTINUE:
		case ePartyGameState.DRAWING_TAKE_PHOTO:
		case ePartyGameState.DRAWING_WAIT:
		case ePartyGameState.DRAWING_DRAWING:
		case ePartyGameState.TEXT_ENTRY:
		case ePartyGameState.WAIT_FOR_PLAYERS_DRAWINGS:
		case ePartyGameState.WAIT_BETWEEN_QUESTION:
		case ePartyGameState.WAIT_FOR_PLAYERS_TEXT_ENTRIES:
		case ePartyGameState.CHOOSE_UGC:
		case ePartyGameState.GAME_SHOW_START_BUTTON:
		case ePartyGameState.MIMIC_PHOTO:
		case ePartyGameState.QUICK_DRAW_PHOTO:
		case ePartyGameState.RECONNECTED_WAIT_FOR_NEXT_QUESTION:
		case ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE:
			return (true);
		}

		// Reached only by a value that matches no named member, for example an out-of-range number
		// cast to the enum, which counts as not in a game.
		return (false);
	}

	//--------------------------------------------------------------------------------------------
	public bool IsInProfileCreation()
	{
		// Returns true only for GAME_START_PROFILE_CREATION. ProfileCreationState is not
		// consulted, so its value, from START to COMPLETE, does not change the result.
		if( IsInPartyGame()==false )
        {
			return(false);
        }
		
		switch( GameState )
		{
			// NONE and GAME_NOT_STARTED never reach this switch, because the check above already
			// returned false for them.
			case ePartyGameState.NONE:
			case ePartyGameState.GAME_NOT_STARTED:
			case ePartyGameState.GAME_START_PROFILE_CONFIRMED:
			case ePartyGameState.GAME_SHOW_START_BUTTON:
			case ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE:
				return (false);

			case ePartyGameState.GAME_START_PROFILE_CREATION:
				return (true);
			default:
				{
					return(false);
				}
		}
	}

	//--------------------------------------------------------------------------------------------
	public bool HaveConfirmedProfile()
	{
		// False until a profile is confirmed, that is, in profile creation or
		// GAME_STARTED_WAIT_FOR_PROFILE. Every later phase, for example QUESTION_ANSWERS, falls to
		// the default and returns true.
		if( IsInPartyGame()==false )
        {
			return(false);
        }
		
		switch( GameState )
		{
			case ePartyGameState.NONE:
			case ePartyGameState.GAME_NOT_STARTED:
			case ePartyGameState.GAME_START_PROFILE_CREATION:
			case ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE:
				return (false);

			case ePartyGameState.GAME_START_PROFILE_CONFIRMED:
			case ePartyGameState.GAME_SHOW_START_BUTTON:
				return (true);

			default:
				{
					return(true);
				}
		}
	}

	//--------------------------------------------------------------------------------------------
	public bool IsInOnlinePartyGame()
	{
		// True only when online is set and gameState is an in-game phase; an online flag left set
		// after GAME_ENDED gives false.
		bool inPartyGame=IsInPartyGame();
		return(online && inPartyGame);
	}

	//--------------------------------------------------------------------------------------------
	public bool AreAllProfilesConfirmedGameStarted()
	{
		// Worked cases: GAME_STARTED_WAIT_FOR_PROFILE fails HaveConfirmedProfile.
		// GAME_SHOW_START_BUTTON passes the three checks but is rejected by the switch.
		// QUESTION_ANSWERS passes everything and returns true.
		if( IsInPartyGame()==false )
        {
			return(false);
        }
		
		if( IsInProfileCreation() )
        {
			return(false);
        }
		
		if( HaveConfirmedProfile()==false )
        {
			return(false);
        }

        // Phases where profiles are confirmed but play is still waiting count as not started;
        // GAME_START_PROFILE_CREATION is listed too, although IsInProfileCreation already excluded
        // it.
        switch(GameState)
        {
            case ePartyGameState.GAME_START_PROFILE_CREATION:
            case ePartyGameState.GAME_SHOW_START_BUTTON:
            case ePartyGameState.GAME_START_PROFILE_CONFIRMED:
            return (false);
        }

        return(true);
	}

	//--------------------------------------------------------------------------------------------
	private void SetUpInitialValues() 
	{
		// Shared by the constructor and Reset; GAME_NOT_STARTED makes every predicate method
		// return false.
		gameState = ePartyGameState.GAME_NOT_STARTED;
        currentScenario = Scenario.eScenarioType.NONE;
        currentRoundType = RoundTypeEnumUtil.eRoundType.INVALID;
        currentQuestionId = 0;
        // New player lists are created here, so after Reset the previous lists, and references to
        // them, are no longer part of this state.
        currentPlayerDetailsState = new PlayerDetailsState();
        oldPlayerDetailsState = new PlayerDetailsState();
        localPlayerName = string.Empty;
        localPlayerId = -1;
        sessionId = string.Empty;
        gameId = string.Empty;
        chosenAnswerId = -1;
        textEntryAnswer = string.Empty;
        jokersEnabled = true;
        jokerUsed = false;
        answerSent = false;
        selectedUGCId = string.Empty;
        profileCreationState = ePartyGameProfileCreationState.START;
		// sessionStats, quickDrawState and connectionState are created only here in this class,
		// which is why they survive NextSession.
		sessionStats=new PartyGameSessionStats();
		localPlayerProfileType=PlayerDetailState.eProfileType.EXISTING;
		jokerSent=false;
		mimicTargetImageGuid=null;
		numJokerUsedInPartyGame=0;
		chatLogState=new ChatLogState();
		paused=false;
		online=false;
		skipProfileInput=false;
		quickDrawState=new PartyGameQuickDrawState();
		localPortraitDownloadedTime=0f;
		connectionState=new PartyGameConnectionState();
        ugcEnabled = eUgcEnabledState.ENABLED;

		skipProfileUgcScenario=Scenario.eScenarioType.NONE;
		skipProfileUgcType=eUgcChallengeType.NONE;
	}

	//--------------------------------------------------------------------------------------------
	void IWritablePartyGameState.NextSession()
	{
		// Starts the next session in GAME_STARTED_WAIT_FOR_PROFILE, so IsInPartyGame is true but
		// HaveConfirmedProfile is false until the phase moves on. It clears answers, jokers used,
		// the selection, the chat log and gameId. It keeps sessionId, the local player's name and
		// id, online, jokersEnabled, the player lists, the stats and the sub-states.
		gameState=ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE;
        currentScenario = Scenario.eScenarioType.NONE;
        currentRoundType = RoundTypeEnumUtil.eRoundType.INVALID;
        chosenAnswerId= -1;
        currentQuestionId = 0;
        textEntryAnswer = string.Empty;
        jokerUsed = false;
        answerSent = false;
        selectedUGCId = string.Empty;
        profileCreationState = ePartyGameProfileCreationState.START;
        jokerSent = false;
        // The joker counter restarts each session, while each player's JokersRemaining in the
        // player lists is left untouched.
        numJokerUsedInPartyGame = 0;
        mimicTargetImageGuid=null;
        paused=false;
        chatLogState = new ChatLogState();
		localPortraitDownloadedTime=0.0f;
		gameId=string.Empty;
	}
}

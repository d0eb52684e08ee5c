/*
 * Party game flow requests are small message objects whose payload, if any, is set once in the
 * constructor and read by a PartyGameFlowRequestProcessor. Dispatch climbs three overloads:
 * PartyGameRequest hands a request to the request system, PartyGameFlowRequest hands it to a
 * PartyGameRequestProcessor, and most concrete classes hand themselves to a
 * PartyGameFlowRequestProcessor. These steps pass this to ProcessRequest, so the compile-time type
 * of this, not a type switch, chooses the handler. Requests without data carry meaning in their
 * type alone; those with data expose it through private-setter properties, apart from the public
 * Requirements list.
 */
using System.Collections.Generic;
using UnityEngine;

// ReSharper disable once CheckNamespace
public class PartyGameAnswerImageResourceSetRequest : PartyGameFlowRequest
{
    #region Construct/Destruct
    /// <summary>
    /// Stores the answer slot index with the GUID and name of an image resource exactly as passed;
    /// no range or null checks happen here.
    /// </summary>
    public PartyGameAnswerImageResourceSetRequest(int zAnswerIndex, string zGUID, string zName) : base()
    {
        AnswerIndex = zAnswerIndex;
        GUID = zGUID;
        Name = zName;
    }
    #endregion

    public int AnswerIndex { get; private set; }
    public string GUID { get; private set; }
    public string Name { get; private set; }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameAnswerScreenAnswerTransitionCompleteRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Shares its enum with PartyGameChoosePlayerAnswerChangeScreenStateRequest, but as a separate
    /// class it reaches a separate ProcessRequest overload, so a processor can treat a finished
    /// transition differently from a direct state change.
    /// </summary>
    public PartyGameAnswerScreenAnswerTransitionCompleteRequest(ChoosePlayerAnswerScreenState.eScreenFlowState zState) : base()
    {
        NewScreenFlowState = zState;
    }

    public ChoosePlayerAnswerScreenState.eScreenFlowState NewScreenFlowState { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameAnswerTextUpdateRequest : PartyGameFlowRequest
{
    /// <summary>
    /// The answer text is stored unvalidated; null passes through.
    /// </summary>
    public PartyGameAnswerTextUpdateRequest(string zAnswer) : base()
    {
        Answer = zAnswer;
    }

    public string Answer { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameChoosePlayerAnswerChangeScreenStateRequest : PartyGameFlowRequest
{
    /// <summary>
    /// The requested state is fixed at construction; asking for another state takes a new request.
    /// </summary>
    public PartyGameChoosePlayerAnswerChangeScreenStateRequest(ChoosePlayerAnswerScreenState.eScreenFlowState zState) : base()
    {
        State = zState;
    }

    public ChoosePlayerAnswerScreenState.eScreenFlowState State { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameClearAnswerImagesRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Carries no data: the processor learns what to do from which ProcessRequest overload this
    /// class binds to.
    /// </summary>
    public PartyGameClearAnswerImagesRequest() : base() { }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameDrawingScreenCompleteFlowRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Like the text-entry completion request below, this has no payload and differs from it only
    /// by type, which is enough to select a different overload.
    /// </summary>
    public PartyGameDrawingScreenCompleteFlowRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameEndRequest : PartyGameFlowRequest
{
    /// <summary>
    /// PartyGameStartRequest and this request are both payload-free; the processor tells start from
    /// end only by the overload chosen.
    /// </summary>
    public PartyGameEndRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

/// <summary>
/// Middle layer of party game dispatch, between PartyGameRequest and the concrete flow requests.
/// </summary>
public abstract class PartyGameFlowRequest : PartyGameRequest
{
    protected PartyGameFlowRequest() : base() { }

    /// <summary>
    /// Sealed so every flow request enters the PartyGameRequestProcessor as a PartyGameFlowRequest,
    /// whatever its concrete class; a subclass cannot change this route.
    /// </summary>
    public sealed override void PerformProcessorHandshake(PartyGameRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
    /// <summary>
    /// Final dispatch step; concrete classes implement it by passing this with their own static
    /// type.
    /// </summary>
    public abstract void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor);
}
public class PartyGameImageResourceStorageRequest : PartyGameFlowRequest
{
    public PartyGameImageResourceStorageRequest(TextureHolder zImage, string zGUID) : base()
    {
        // Pairs an image holder with a GUID string; both are stored as passed, without checks.
        Image = zImage;
        GUID = zGUID;
    }

    public TextureHolder Image { get; private set; }
    public string GUID { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameInitialPortraitEndRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Payload-free signal; its type alone identifies it to the flow processor.
    /// </summary>
    public PartyGameInitialPortraitEndRequest() : base() { }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameJokerUsedToggleRequest : PartyGameFlowRequest
{
    public PartyGameJokerUsedToggleRequest(bool zJokerUsed) : base()
    {
        // Unlike PartyGameSetGuestToggleRequest and PartyGameToggleSkipProfileRequest, which carry
        // no value, this toggle request carries an explicit joker-used flag.
        JokerUsed = zJokerUsed;
    }

    public bool JokerUsed { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameNameEntryEndRequest : PartyGameFlowRequest
{
    public PartyGameNameEntryEndRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGamePauseRequest : PartyGameFlowRequest
{
    public PartyGamePauseRequest(NetworkLibrary.ePauseMessageType zType) : base()
    {
        // Stores the pause message type from NetworkLibrary unchanged.
        Type = zType;
    }

    public NetworkLibrary.ePauseMessageType Type { get; private set; }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameProfileCreationEditRequest : PartyGameFlowRequest
{
    public PartyGameProfileCreationEditRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameProfileCreationStartRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Profile creation start, edit, send-to-server and skip are four payload-free classes; each
    /// selects its own overload in the flow processor.
    /// </summary>
    public PartyGameProfileCreationStartRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameProfileSendToServerRequest : PartyGameFlowRequest
{
    public PartyGameProfileSendToServerRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameProfileSkipProfileRequest : PartyGameFlowRequest
{
    public PartyGameProfileSkipProfileRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameResetAnsweringRequest : PartyGameFlowRequest
{
    public PartyGameResetAnsweringRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameResourceRequirementsRequest : PartyGameFlowRequest
{
    public PartyGameResourceRequirementsRequest(IEnumerable<ResourceRequirement> zResourceRequirements) : base()
    {
        // Copies the sequence into a new list, so later changes to the caller's collection are not
        // seen here; a null argument makes the List constructor throw ArgumentNullException, and
        // duplicates are kept as they come.
        Requirements = new List<ResourceRequirement>(zResourceRequirements);
    }

    /// <summary>
    /// A public mutable field, unlike the private-setter properties elsewhere: any holder of the
    /// request can add to or replace the list.
    /// </summary>
    public List<ResourceRequirement> Requirements = new List<ResourceRequirement>();

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameScenarioRoundQuestionRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Takes scenario, round and question index together; the question number is stored without a
    /// range check.
    /// </summary>
    public PartyGameScenarioRoundQuestionRequest(Scenario.eScenarioType zScenario, RoundTypeEnumUtil.eRoundType zRound, int zQuestion) : base()
    {
        Scenario = zScenario;
        Round = zRound;
        Question = zQuestion;
    }

    /// <summary>
    /// The property shares its name with the Scenario type used in its own declaration; C# resolves
    /// Scenario.eScenarioType to the type here, so renaming either side needs care.
    /// </summary>
    public Scenario.eScenarioType Scenario { get; private set; }
    public RoundTypeEnumUtil.eRoundType Round { get; private set; }
    public int Question { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSendDrawingRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Payload-free, like the mimic photo request below; the request itself holds no image data.
    /// </summary>
    public PartyGameSendDrawingRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSendMimicPhotoRequest : PartyGameFlowRequest
{
    public PartyGameSendMimicPhotoRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSendQuickDrawPhotoRequest : PartyGameFlowRequest
{
    public PartyGameSendQuickDrawPhotoRequest(string zPhotoGuid) : base()
    {
        // Unlike the drawing and mimic photo send requests, this one names the photo by a GUID
        // string.
        PhotoGuid = zPhotoGuid;
    }

    public string PhotoGuid { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSetConnectionStatusRequest : PartyGameFlowRequest
{
    public PartyGameSetConnectionStatusRequest(ePartyGameConnectionStatus zStatus) : base()
    {
        // Stores the connection status enum as passed.
        Status = zStatus;
    }

    public ePartyGameConnectionStatus Status { get; private set; }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSetGameIDRequest : PartyGameFlowRequest
{
    public PartyGameSetGameIDRequest(string zGameId) : base()
    {
        // The game ID string is stored unvalidated; null or empty values pass through.
        GameId = zGameId;
    }

    public string GameId { get; private set; }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSetJokersEnabledRequest : PartyGameFlowRequest
{
    public PartyGameSetJokersEnabledRequest(bool zJokerEnabled) : base()
    {
        // JokerEnabled is separate from the JokerUsed flag of PartyGameJokerUsedToggleRequest; the
        // two reach different overloads.
        JokerEnabled = zJokerEnabled;
    }

    public bool JokerEnabled { get; private set; }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSetMimicTargetRequest : PartyGameFlowRequest
{
    public PartyGameSetMimicTargetRequest(string zImageGuid) : base()
    {
        // Names the mimic target image by GUID string, stored as given.
        ImageGuid = zImageGuid;
    }

    public string ImageGuid { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSetOnlineStateRequest : PartyGameFlowRequest
{
    public PartyGameSetOnlineStateRequest(bool zOnline) : base()
    {
        // Online state travels as a single flag, so going online and going offline share this
        // type.
        Online = zOnline;
    }

    public bool Online { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSetUgcEnabledRequest : PartyGameFlowRequest
{
    public PartyGameSetUgcEnabledRequest(eUgcEnabledState zState) : base()
    {
        // Takes an eUgcEnabledState enum rather than a bool, stored as given.
        State = zState;
    }

    public eUgcEnabledState State { get; private set; }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameStartRequest : PartyGameFlowRequest
{
    public PartyGameStartRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameStateChangeRequest : PartyGameFlowRequest
{
    public PartyGameStateChangeRequest(PartyGameState.ePartyGameState zGameState) : base()
    {
        // Carries the target party game state value; the processor receives it as given.
        GameState = zGameState;
    }

    public PartyGameState.ePartyGameState GameState { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameStopActivitySoundRequest : PartyGameFlowRequest
{
    public PartyGameStopActivitySoundRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {

    }
}
public class PartyGameTextEntryScreenCompleteFlowRequest : PartyGameFlowRequest
{
    public PartyGameTextEntryScreenCompleteFlowRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameUpdateQuickDrawDetailsRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Four string parameters in a row: a swapped argument still compiles, so named arguments make
    /// calls easier to check.
    /// </summary>
    public PartyGameUpdateQuickDrawDetailsRequest(string zImageGUID, string zHeading, string zDescription, string zPlayerName) : base()
    {
        ImageGUID = zImageGUID;
        Heading = zHeading;
        Description = zDescription;
        PlayerName = zPlayerName;
    }

    public string ImageGUID { get; private set; }
    public string Heading { get; private set; }
    public string Description { get; private set; }
    public string PlayerName { get; private set; }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameUpdateRemainingQuickDrawDrawingsRequest : PartyGameFlowRequest
{
    public PartyGameUpdateRemainingQuickDrawDrawingsRequest(int zRemaining) : base()
    {
        // The remaining count is stored as given; zero or negative values are not rejected here.
        Remaining = zRemaining;
    }

    public int Remaining { get; private set; }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameUseImageResourceAsDrawingBackgroundRequest : PartyGameFlowRequest
{
    public PartyGameUseImageResourceAsDrawingBackgroundRequest(string zGUID) : base()
    {
        ImageGUID = zGUID;
    }

    public string ImageGUID { get; private set; }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class TelemetryRecordGameRejoinRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Though named for telemetry, this request travels the same flow-processor path as the other
    /// flow requests.
    /// </summary>
    public TelemetryRecordGameRejoinRequest() : base() { }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public class PartyGameCardEntryEndRequest : PartyGameFlowRequest
{
    public PartyGameCardEntryEndRequest(string zCardId) : base()
    {
        // Carries a card ID just as PartyGameSetCardIdRequest does; the two are distinct classes
        // and so reach distinct overloads.
        CardId = zCardId;
    }

    public string CardId { get; private set; }
    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}
public class PartyGameSetQuestionHighlightRequest : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}

public class PartyGameSetCardIdRequest : PartyGameFlowRequest
{
    public PartyGameSetCardIdRequest(string zCardId) : base()
    {
        CardId = zCardId;
    }

    public string CardId { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

}
public class PartyGameSetGuestToggleRequest : PartyGameFlowRequest
{

    /// <summary>
    /// No payload: unlike the joker toggle, this request carries no value for the guest setting.
    /// </summary>
    public PartyGameSetGuestToggleRequest() : base()
    {
    }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

}

public class PartyGameSetAnswerHighlightRequest : PartyGameFlowRequest
{
    public PartyGameSetAnswerHighlightRequest(int zAnswerId) : base()
    {
        // AnswerId is stored as any int; it is not checked against the number of answers.
        AnswerId = zAnswerId;
    }

    public int AnswerId { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

}

public class PartyGameToggleSkipProfileRequest : PartyGameFlowRequest
{
    /// <summary>
    /// Payload-free, and a different class from PartyGameProfileSkipProfileRequest, so the two
    /// reach different overloads.
    /// </summary>
    public PartyGameToggleSkipProfileRequest() : base()
    {
    }

    public override void PerformProcessorHandshake(PartyGameFlowRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }

}

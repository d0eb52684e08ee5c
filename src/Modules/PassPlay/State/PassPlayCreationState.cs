/*
 * Holds the challenge id and drawing id of a pass-play creation. It also reads as a shareable
 * creation of type DRAWING with the same challenge id. Only the explicit
 * IWritablePassPlayCreationState members change the ids.
 */
using CommunityCoreLibrary;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class PassPlayCreationState : IWritablePassPlayCreationState, IShareableUgcCreation
{
	[JsonProperty]
	private string challengeId;
	
	[JsonProperty]
	private string drawingId;
	
	#region Constructors
	public PassPlayCreationState(string zChallengeId)
	{
        // drawingId is left null until it is set through the writable interface.
        challengeId = zChallengeId;
	}
	#endregion

    #region IPassPlayState
	public string ChallengeId
	{
		get {return challengeId;}
	}
	
	public string DrawingId
	{
		get {return drawingId;}
	}

	eUgcChallengeType IShareableUgcCreation.ChallengeType
	{
		get
		{
			return eUgcChallengeType.DRAWING;
		}
	}

	string IShareableUgcCreation.ChallengeId
	{
		get
		{
			return challengeId;
		}
	}

	#endregion
	
	#region IWritablePassPlayState
	string IWritablePassPlayCreationState.ChallengeId
	{
		get { return challengeId; }
		set { challengeId = value; }
	}
	
	string IWritablePassPlayCreationState.DrawingId
	{
		get { return drawingId; }
		set { drawingId = value; }
	}
	#endregion	
}

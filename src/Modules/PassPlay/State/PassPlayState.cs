/*
 * Saved state of one pass-play game: flow step, creation ids, saved creation id, countdown timer
 * and its duration, draw count, and the drawing, timer and pause states. Only JsonProperty fields
 * are serialised. The public properties read; changes go through the explicit
 * IWritablePassPlayState members, which PassPlayController uses.
 */
using CommunityCoreLibrary;
using UnityEngine;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class PassPlayState : SaveableState, IWritablePassPlayState
{
	#region enums
	public enum eGameFlowState
	{
		NONE,
		START,
		TAKE_PHOTO,
		DRAWING,
		PASS_PLAYER,
		FINISHED
	}

	public enum eDrawingState
	{
		BEFORE_DRAWING,
		DRAWING,
		NOT_DRAWING
	}

	/// <summary>
	/// PassPlayWorker fires a timer-started event when it advances a timer that is still in READY.
	/// </summary>
	public enum eDrawingTimerState
	{
		READY,
		RUNNING,
		FINISHED
	}

	public enum ePauseState
	{
		PAUSED,
		UNPAUSED
	}
	#endregion

	#region Member variables
	[JsonProperty]
	private eGameFlowState state;		//!< What point in the pass-play game to we currently have?

	[JsonProperty]
	private PassPlayCreationState creationState;		//!< The ongoing (or previously ongoing) PassPlay state
																	
	[JsonProperty]
	private string savedUgcId;			//!< Stores the retrieval ID for a completed creation, to be used for sharing and retrieving
	
	/// <summary>
	/// Remaining countdown time. PassPlayWorker subtracts frame time from it and finishes the timer
	/// once it goes below 0.
	/// </summary>
	[JsonProperty]
	private float drawingTimer;
	
	[JsonProperty]
	private int timesDrawnOn;

	[JsonProperty]
	private eDrawingState drawingState;

	[JsonProperty]
	private eDrawingTimerState drawingTimerState;

	[JsonProperty]
	private ePauseState pauseState;


	/// <summary>
	/// Full countdown length, copied into drawingTimer whenever the duration is set or the timer is
	/// reset.
	/// </summary>
	[JsonProperty]
	private float drawingTimerDuration;
	#endregion

	#region Constructors
	/// <summary>
	/// Starts a game at START with a new creation state for the challenge, no draws and unpaused;
	/// the timer duration stays 0 until it is set.
	/// </summary>
	public PassPlayState(string zChallengeId)
	{
		creationState = new PassPlayCreationState(zChallengeId);
		state = eGameFlowState.START;
		timesDrawnOn = 0;
		pauseState = ePauseState.UNPAUSED;
	}
	
	/// <summary>
	/// Leaves every field at its default: flow NONE, creation state null, and pause PAUSED, since
	/// PAUSED is the first ePauseState member.
	/// </summary>
	public PassPlayState()
	{
	}
	#endregion

    #region IPassPlayState
	public eGameFlowState State
	{
		get {return state;}
	}

	public string SavedUgcId
	{
		get {return savedUgcId;}
	}
	
	public float DrawingTimer
	{
		get {return drawingTimer;}
	}
	
	public PassPlayCreationState CreationState
	{
		get {return creationState;}
	}

	public int TimesDrawnOn
	{
		get{ return timesDrawnOn; }
	}

	public eDrawingState DrawingState
	{
		get{ return drawingState; }
	}

	public eDrawingTimerState DrawingTimerState
	{
		get{ return drawingTimerState; }
	}

	public ePauseState PauseState
	{
		get{ return pauseState; }
	}

	#endregion
	
	#region IWritablePassPlayState
	eGameFlowState IWritablePassPlayState.State
	{
		get { return state; }
		set { state = value; }
	}
	
	string IWritablePassPlayState.SavedUgcId
	{
		get { return savedUgcId; }
		set { savedUgcId = value; }
	}
	
	float IWritablePassPlayState.DrawingTimer
	{
		get { return drawingTimer; }
		set { drawingTimer = value; }
	}

	IWritablePassPlayCreationState IWritablePassPlayState.CreationState
	{
		get { return creationState; }
		// The as cast stores null when the value is some other IWritablePassPlayCreationState
		// implementation.
		set { creationState = value as PassPlayCreationState; }
	}

	int IWritablePassPlayState.TimesDrawnOn
	{
		get { return timesDrawnOn; }
		set { timesDrawnOn = value; }
	}


	eDrawingState IWritablePassPlayState.DrawingState
	{
		get { return drawingState; }
		set { drawingState = value; }
	}


	eDrawingTimerState IWritablePassPlayState.DrawingTimerState
	{
		get { return drawingTimerState; }
		set { drawingTimerState = value; }
	}

	ePauseState IWritablePassPlayState.PauseState
	{
		get { return pauseState; }
		set { pauseState = value; }
	}

	float IWritablePassPlayState.DrawingTimerDuration
	{
		get { return drawingTimerDuration; }
		set { drawingTimerDuration = value; }
	}
	#endregion
}

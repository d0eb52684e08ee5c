/*
 * Tracks the answer-choice screen's flow stage, a leave request and the time of the last joker
 * failure effect, all serialized. Public properties only read, so code that changes these values
 * must go through the IWritableChoosePlayerAnswerScreenState view, whose explicit members share
 * the same fields.
 */
using System;
using Newtonsoft.Json;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class ChoosePlayerAnswerScreenState : TransitioningGuiScreenState, IWritableChoosePlayerAnswerScreenState, IWritableGuiScreenState
{
	public ChoosePlayerAnswerScreenState() : base(eGuiScreenType.CHOOSE_PLAYER_ANSWER)
	{
		this.state = ChoosePlayerAnswerScreenState.eScreenFlowState.IN;
		// float.MinValue marks that no failure effect has played yet, so subtracting it from any
		// current time gives a huge gap.
		this.timeOfLastJokerFailEffect = float.MinValue;
	}

	[JsonProperty]
	private ChoosePlayerAnswerScreenState.eScreenFlowState state;

	[JsonProperty]
	private bool shouldLeaveScreen;

	[JsonProperty]
	private float timeOfLastJokerFailEffect;

	public ChoosePlayerAnswerScreenState.eScreenFlowState State
	{
		get
		{
			return this.state;
		}
	}

	public bool ShouldLeaveScreen
	{
		get
		{
			return this.shouldLeaveScreen;
		}
	}

	public float TimeOfLastJokerFailEffect
	{
		get
		{
			return this.timeOfLastJokerFailEffect;
		}
	}

	ChoosePlayerAnswerScreenState.eScreenFlowState IWritableChoosePlayerAnswerScreenState.State
	{
		get
		{
			return this.state;
		}
		set
		{
			this.state = value;
		}
	}

	bool IWritableChoosePlayerAnswerScreenState.ShouldLeaveScreen
	{
		get
		{
			return this.shouldLeaveScreen;
		}
		set
		{
			this.shouldLeaveScreen = value;
		}
	}

	float IWritableChoosePlayerAnswerScreenState.TimeOfLastJokerFailEffect
	{
		get
		{
			return this.timeOfLastJokerFailEffect;
		}
		set
		{
			this.timeOfLastJokerFailEffect = value;
		}
	}

	public enum eScreenFlowState
	{
		IN,
		ANSWERS_LEAVING,
		ENABLING_JOKER,
		NO_JOKER_NO_ANSWERS,
		/// <summary>
		/// These aliases all equal IN (0), so State == EDITING or State == WAITING_FOR_ANSWERS is
		/// true exactly when State is IN; the names cannot be told apart at runtime.
		/// </summary>
		NOT_STARTED = IN,
		EDITING = IN,
		WAITING_FOR_ANSWERS = IN
	}
}

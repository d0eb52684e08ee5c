/*
 * Tutorial overlay state: which tutorial is shown, the current instruction index, whether the
 * panel is open, and whether it opened by itself. The public properties have private setters, so
 * changes go through the explicitly implemented IWritableTutorialOverlayState members.
 */
using Newtonsoft.Json;


/// <summary>
/// Under OptOut, public members are serialized by default, so the read-only IsPanelOpen is written
/// as well. The JsonProperty attributes let Json.NET restore the four stored values through their
/// private setters.
/// </summary>
[JsonObject(MemberSerialization.OptOut)]
public class TutorialOverlayState : TransitioningGuiOverlayState, IWritableTutorialOverlayState
{
	private int instructionIndex;

	private eTutorialType tutorialType;
	private eTutorialVisualMode tutorialMode;

	private bool autoOpened;
	
	public TutorialOverlayState(TutorialOverlayInitialConfiguration zConfig) : base(eGuiOverlayType.TUTORIAL)
	{
		instructionIndex = 0;

		tutorialType = zConfig.TutorialType;
		// For example, AutoOpen true gives OPEN, so IsPanelOpen is true at once; AutoOpen false
		// gives CLOSED.
		tutorialMode = zConfig.AutoOpen ? eTutorialVisualMode.OPEN : eTutorialVisualMode.CLOSED;

		autoOpened = zConfig.AutoOpen;
		
		inOverlayTransitionType = zConfig.InTransitionType;
		// The configuration carries no out transition, so it is fixed here.
		outOverlayTransitionType = eGuiOverlayTransitionType.STANDARD_VANILLA;
	}

	public TutorialOverlayState() : base(eGuiOverlayType.TUTORIAL)
	{
		
	}

	[JsonProperty]
	public int InstructionIndex
	{
		get
		{
			return instructionIndex;
		}

		private set
		{
			instructionIndex = value;
		}
	}

	[JsonProperty]
	public eTutorialType TutorialType
	{
		get
		{
			return tutorialType;
		}

		private set
		{
			tutorialType = value;
		}
	}

	[JsonProperty]
	public eTutorialVisualMode TutorialMode
	{
		get
		{
			return tutorialMode;
		}

		private set
		{
			tutorialMode = value;
		}
	}

	[JsonProperty]
	public bool AutoOpened
	{
		get
		{
			return autoOpened;
		}

		private set
		{
			autoOpened = value;
		}
	}

	public bool IsPanelOpen
	{
		get
		{
			return tutorialMode == eTutorialVisualMode.OPEN;
		}
	}

	int IWritableTutorialOverlayState.InstructionIndex
	{
		get
		{
			return instructionIndex;
		}

		set
		{
			instructionIndex = value;
		}
	}

	eTutorialVisualMode IWritableTutorialOverlayState.TutorialMode
	{
		get
		{
			return tutorialMode;
		}

		set
		{
			tutorialMode = value;
		}
	}

	eTutorialType IWritableTutorialOverlayState.TutorialType
	{
		get
		{
			return tutorialType;
		}

		set
		{
			tutorialType = value;
		}
	}

	bool IWritableTutorialOverlayState.AutoOpened
	{
		get
		{
			return autoOpened;
		}

		set
		{
			autoOpened = value;
		}
	}
}

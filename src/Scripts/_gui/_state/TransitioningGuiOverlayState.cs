/*
 * Base for overlay states that animate in and out. It stores the current transition phase and the
 * in and out transition types, and subclasses set the types in their constructors from their
 * configurations. The phase is public to read and writable only through
 * IWritableTransitioningGuiOverlayState.
 */
using Newtonsoft.Json;


[System.Serializable]
[JsonObject(MemberSerialization.OptIn)]
public abstract class TransitioningGuiOverlayState : GuiOverlayState, IWritableTransitioningGuiOverlayState
{
	[JsonProperty]
	protected eTransitionPhase transitionPhase;

	[JsonProperty]
	protected eGuiOverlayTransitionType inOverlayTransitionType;

	[JsonProperty]
	protected eGuiOverlayTransitionType outOverlayTransitionType;
	

	public TransitioningGuiOverlayState(eGuiOverlayType zOverlayType) : base(zOverlayType)
	{
	}

	public eTransitionPhase TransitionPhase
	{
		get
		{
			return transitionPhase;
		}
	}

	public eGuiOverlayTransitionType InOverlayTransitionType
	{
		get
		{
			return inOverlayTransitionType;
		}
	}

	public eGuiOverlayTransitionType OutOverlayTransitionType
	{
		get
		{
			return outOverlayTransitionType;
		}
	}

	/// <summary>
	/// True only for the two moving phases. The settled phases NONE, IN and OUT return false, and
	/// so does any value outside the listed members.
	/// </summary>
	public bool IsMidTransition
	{
		get
		{
			switch (transitionPhase)
			{
				case eTransitionPhase.NONE: // Fall-through.
				case eTransitionPhase.IN: // Fall-through.
				case eTransitionPhase.OUT:
					return false;
				case eTransitionPhase.TRANSITIONING_IN: // Fall-through.
				case eTransitionPhase.TRANSITIONING_OUT:
					return true;
				default:
					return false; 
			}
		}
	}

	/// <summary>
	/// The explicit setter is the only way the phase changes after construction.
	/// </summary>
	eTransitionPhase IWritableTransitioningGuiOverlayState.TransitionPhase
	{
		get
		{
			return transitionPhase;
		}

		set
		{
			transitionPhase = value;
		}
	}
}

/*
 * Base state for screens with intro and outro animations. It tracks the transition phase and,
 * during a transition, the construction info of the screen on the other side. Phase changes happen
 * only through the explicit IWritableTransitioningGuiScreenState members: StartIntro or StartOutro
 * store the info and mark the screen as transitioning, and EndIntro or EndOutro settle it as IN or
 * OUT and clear the info. Both fields are JSON-serialized and copied by Clone.
 */
using Newtonsoft.Json;

[System.Serializable]
[JsonObject(MemberSerialization.OptIn)]
public abstract class TransitioningGuiScreenState : GuiScreenState, IWritableTransitioningGuiScreenState
{
	[JsonProperty]
	protected eTransitionPhase transitionPhase;

	[JsonProperty]
	protected ScreenConstructionInfo constructionInfo;

	public TransitioningGuiScreenState(eGuiScreenType zType) : base(zType)
	{
	}

	[System.Serializable]
	[JsonObject(MemberSerialization.OptIn)]
	public class ScreenConstructionInfo
	{
		[JsonProperty]
		public eGuiScreenTransitionType  transitionType;
		[JsonProperty]
		public eGuiScreenType            screenType;
		[JsonProperty]
		public GuiScreenInitialConfiguration initialConfig;
		/// <summary>
		/// Defaults to NONE when the constructing code does not set it.
		/// </summary>
		[JsonProperty]
		public eGuiScreenTransitionType  subsequentTransitionType = eGuiScreenTransitionType.NONE;
	}

	public bool IsMidTransition
	{
		get
		{
			switch (transitionPhase)
			{
				case eTransitionPhase.NONE:
				case eTransitionPhase.IN:
				case eTransitionPhase.OUT:
					return false;
				case eTransitionPhase.TRANSITIONING_IN:
				case eTransitionPhase.TRANSITIONING_OUT:
					return true;
			}

			// Reached only for phase values not listed in the switch, which are treated as not
			// transitioning.
			return false;
		}
	}

	public eTransitionPhase TransitionPhase
	{
		get
		{
			return transitionPhase;
		}
	}

	public ScreenConstructionInfo ConstructionInfo
	{
		get
		{
			return constructionInfo;
		}
	}
		
	
	void IWritableTransitioningGuiScreenState.EndIntro()
	{
		transitionPhase = eTransitionPhase.IN;
		constructionInfo = null;
	}

	void IWritableTransitioningGuiScreenState.EndOutro()
	{
		transitionPhase = eTransitionPhase.OUT;
		constructionInfo = null;
	}

	void IWritableTransitioningGuiScreenState.StartIntro(ScreenConstructionInfo zPreviousScreen)
	{
		transitionPhase = eTransitionPhase.TRANSITIONING_IN;
		constructionInfo = zPreviousScreen;
	}

	void IWritableTransitioningGuiScreenState.StartOutro(ScreenConstructionInfo zNextScreen)
	{
		transitionPhase = eTransitionPhase.TRANSITIONING_OUT;
		constructionInfo = zNextScreen;
	}

	protected override void Clone(GuiScreenState zState)
	{
		base.Clone(zState);
		(zState as TransitioningGuiScreenState).transitionPhase = this.transitionPhase;
		(zState as TransitioningGuiScreenState).constructionInfo = this.constructionInfo;
	}
}

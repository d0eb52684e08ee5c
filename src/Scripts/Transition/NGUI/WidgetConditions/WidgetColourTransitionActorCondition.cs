/*
 * Lets a colour transition play only while the sprite's current colour differs from the target
 * colour for the timeline's intended state.
 */
using UnityEngine;

public class WidgetColourTransitionActorCondition : TransitionActorCondition
{
	[SerializeField]
	private NGUIWidgetColourTransitionActor actor;
	[SerializeField]
	private TransitionControllerSequenceStep timeline;
	
	[SerializeField]
	private float colourDiff = 1f;//a default value - we want a small bit of tolerance
	
	public override bool CanPlay ()
	{
		// States other than IN and OUT aim at white.
		Color colorToAimFor = Color.white;
		
		DebugTransition.eState currentState = timeline.IntendedTransitionState;
		if(currentState == DebugTransition.eState.IN)
		{
			colorToAimFor = actor.ColourIn;

		}
		else if(currentState == DebugTransition.eState.OUT)
		{
			colorToAimFor = actor.ColourOut;
		}
		
		if(IsColourDifferent(colorToAimFor))
		{
			return true;
		}
        return false;
	}		
	private bool IsColourDifferent(Color zColourToAimFor)
	{
		// Scaling to 0–255 puts colourDiff in byte units. For example, a target red of 1.0 against
		// a current 0.99 gives 2.55, which is above 1, so the result is true. Each channel is
		// tested separately.
		Color diffColour = (zColourToAimFor - actor.Sprite.color) * 255f;
		if(Mathf.Abs(diffColour.a) > colourDiff)
		{
			return true;	
		}
		if(Mathf.Abs(diffColour.r) > colourDiff)
		{
			return true;	
		}
		if(Mathf.Abs(diffColour.g) > colourDiff)
		{
			return true;	
		}
		if(Mathf.Abs(diffColour.b) > colourDiff)
		{
			return true;	
		}
		return false;
	}
}

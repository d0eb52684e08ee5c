using UnityEngine;

public class GuiScreenTransition : MonoBehaviour
{
	[SerializeField]
	private eGuiScreenTransitionType transitionType;
	
	// Keep track of the state this screen transition is in
	[SerializeField]
	private eTransitionPhase transitionState;
	
	//some sequence that does the animations your screen transition is responsible for
	[SerializeField]
	protected Sequence sequence = null;
	
	//sequence to reset transition's animation if it is stuck midway as this transition plays a reverse animation if it is stuck midway. If null, Reset does nothing.
	[SerializeField]
	protected Sequence resetSequence = null;
	
	public eGuiScreenTransitionType TransitionType
	{
		get { return transitionType; }
	}
	
	public eTransitionPhase TransitionState
	{
		get { return transitionState; }
	}
	
	public Sequence Sequence
	{
		get { return sequence; }
	}
	
	private void Awake()
	{
		// When no sequence is assigned in the inspector, one on this GameObject is used instead;
		// ResetSequence requires one of the two to exist.
		if (sequence == null)
		{
			sequence = gameObject.GetComponent<Sequence>();
		}
	}
	
	/// <summary>
	/// Resets the generic sequence to the required beginning state if it is animating right now
	/// </summary>
	public void Reset()
	{		
		//if this animation is currently playing then we likely are mid animation for transitioning in so we want to reset it to the beginning state so that 
		//we can play again in the reverse direction to transition back to this screen when needed
		if (transitionState == eTransitionPhase.TRANSITIONING_IN)
		{
			// resetSequence is optional; without it, Reset leaves a transition that is mid-way in
			// as it is.
			if (resetSequence == null)
			{
				return;
			}
			
			resetSequence.Reset();
			resetSequence.Begin();
			
			resetSequence.Advance(0.1f);
		}
	}
	
	/// <summary>
	/// Resets the transition's sequence to the required ending state
	/// </summary>
	public void ResetSequence()
	{
		sequence.Reset();
		
		// The reset sequence is optional, so it is only rewound when assigned.
		if (resetSequence != null)
		{
			resetSequence.Reset();
		}
	}
}

/*
 * Base for components that animate between an out look and an in look. Initialise snaps to the
 * wanted end state. UpdateTransition moves toward the wanted state by Time.deltaTime per call: it
 * advances a 0-to-1 proportion over transitionDuration, has the subclass apply the look through
 * ReflectTransitionProp, and settles the state once the proportion reaches 1. Reversing midway
 * mirrors the proportion, so the subclass resumes from the same visual point.
 */
using UnityEngine;


public abstract class DebugTransition : MonoBehaviour
{
	public enum eState
	{
		IN,
		OUT,
		TRANSITIONING_IN,
		TRANSITIONING_OUT
	}
	
	private float transitionProportion; // 0 [start of transition] - 1 [transition completed]
	
	[SerializeField]
	protected float transitionDuration = 1f;
	
	protected abstract void ReflectTransitionProp();
	
	protected eState state = eState.OUT;
	
	
	public float TransitionDuration
	{
		set
		{
			transitionDuration = value;
		}
		get
		{
			return transitionDuration;
		}
	}
	
	protected float TransitionProportion
	{
		set
		{
			transitionProportion = value;
		}
		get
		{
			return transitionProportion;
		}
	}
	
	public eState State
	{
		get
		{
			return state;
		}
	}
	
	public bool IsTransitioning
	{
		get
		{
			switch(state)
			{
				case eState.IN:
				case eState.OUT:
					return false;
				case eState.TRANSITIONING_IN:
				case eState.TRANSITIONING_OUT:
					return true;
				default:
					return false;
			}
		}
	}
	
	/// <summary>
	/// A transitioning state with proportion 1 makes the subclass draw the finished look.
	/// FinishTransition then settles the state and sets proportion to 0. ReflectTransitionProp is
	/// not called again while the wanted state matches, so that look stays.
	/// </summary>
	public virtual void Initialise(bool zShouldBeActive)
	{
		if(zShouldBeActive)
		{
			state = eState.TRANSITIONING_IN;
		}
		else
		{
			state = eState.TRANSITIONING_OUT;
		}
		
		TransitionProportion = 1f;
		ReflectTransitionProp();
		FinishTransition();
	}
	
	public virtual void UpdateTransition(bool zShouldBeActive)
	{
		eState zIntentState = zShouldBeActive ? eState.IN : eState.OUT;
		
		if(Same(state, zIntentState))
		{
			return; // Do nowt
		}
		else if(SameIntent(state, zIntentState))
		{
			// Converts the proportion to elapsed time, adds the frame time and converts back. With
			// duration 2, 0.4 becomes 0.8 s, plus 0.016 gives 0.408.
			float zTime = transitionDuration * TransitionProportion;
			zTime += Time.deltaTime;
			// A zero or negative duration jumps straight to the end.
			if(transitionDuration <= 0)
			{
				transitionProportion = 1f;
			}
			else
			{
				TransitionProportion = zTime / transitionDuration;
			}
			ReflectTransitionProp();
			
			// The last step is drawn with the unclamped proportion, for example 1.02, before
			// FinishTransition resets it to 0.
			if(TransitionProportion >= 1)
			{
				FinishTransition();
			}
			TransitionProportion = Mathf.Clamp(TransitionProportion, 0f, 1f);
		}
		else if(zIntentState == eState.IN)
		{
			if(state == eState.TRANSITIONING_OUT)
			{
				float zTransitionFactor = 1f - TransitionProportion;
				TransitionProportion = zTransitionFactor;
			}
			else
			{
				TransitionProportion = 0f;
			}
			
			state = eState.TRANSITIONING_IN;
		}
		else if(zIntentState == eState.OUT)
		{
			if(state == eState.TRANSITIONING_IN)
			{
				float zTransitionFactor = 1f - TransitionProportion;
				TransitionProportion = zTransitionFactor;
			}
			else
			{
				TransitionProportion = 0f;
			}
			
			state = eState.TRANSITIONING_OUT;
		}
	}
	
	
	private void FinishTransition()
	{
		TransitionProportion = 0f;
		switch(state)
		{
			case eState.TRANSITIONING_IN:
				state = eState.IN;
				break;
			case eState.TRANSITIONING_OUT:
				state = eState.OUT;
				break;
		}
	}
	
	
	private bool Same(eState zA, eState zB)
	{
		return zA == zB;
	}
	
	/// <summary>
	/// True only when already moving toward the wanted settled state.
	/// </summary>
	private bool SameIntent(eState zCurrent, eState zIntent)
	{
		if( (zCurrent == eState.TRANSITIONING_IN) && (zIntent == eState.IN) )
		{
			return true;
		}
		if( (zCurrent == eState.TRANSITIONING_OUT) && (zIntent == eState.OUT) )
		{
			return true;
		}
		
		return false;
	}
}

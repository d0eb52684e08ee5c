/*
 * Animates a list of button target objects between their normal values and a transitioned look,
 * and tracks how far that animation has got. BeforeFirstRefresh caches profile data into each
 * target once and then resets them. After that, each Refresh call takes a flag saying whether the
 * look should go in: it first moves the four-value state machine, then steps every target's lerp.
 * The state only settles at IN or OUT once every target's lerp has reached 1 or 0.
 * ResetTargetObjects forces everything back to OUT.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

[Serializable]
public class ButtonInteractionTargetObjectManager
{
	/// <summary>
	/// Set after the first caching pass, so later BeforeFirstRefresh calls only reset the targets.
	/// </summary>
	private bool							setTargetValues							= false;

	[SerializeField] public List<ButtonInteractionTargetObject>	targetObjectList	= new List<ButtonInteractionTargetObject>();
	
	/// <summary>
	/// Starts at OUT, which matches targets sitting at their normal values.
	/// </summary>
	private eTransitionState				state									= eTransitionState.OUT;

	public enum eTransitionState
	{
		IN											= 0,
		OUT											= 1,
		TRANSITIONING_IN							= 2,
		TRANSITIONING_OUT							= 3
	}

	public void BeforeFirstRefresh( List<ButtonInteractionProfileTargetData> zTransitionTargetList )
	{
		if ( setTargetValues == false )
		{
			SetTargetObjectValues( zTransitionTargetList );
		}
		ResetTargetObjects();
	}

	public void Refresh( bool zIsTransitionIn )
	{
		UpdateTransitionState( zIsTransitionIn );
		UpdateTargets( zIsTransitionIn );
	}

	public void CreateTargetObject( int zTargetId, GameObject zTargetObject, string zName )
	{
		// Adding an id that is already in the list replaces every entry with that id. The new
		// target is appended, so it moves to the end of the list.
		ButtonInteractionTargetObject alreadyExistingObject = targetObjectList.Find( x => x.targetId == zTargetId );
		if ( alreadyExistingObject != null )
		{
			targetObjectList.RemoveAll( x => x.targetId == zTargetId );
		}
		
		ButtonInteractionTargetObject targetObject = new ButtonInteractionTargetObject( zTargetId, zTargetObject, zName );
		targetObjectList.Add( targetObject );
	}

	public void SetTargetGameObject( ButtonInteractionTargetObject zTarget, GameObject zTargetObject )
	{
		// Expects an entry with the same id in the list. The object is set on that list entry,
		// which may be a different instance from zTarget.
		ButtonInteractionTargetObject target = targetObjectList.Find( x => x.targetId == zTarget.targetId );
		target.SetObject( zTargetObject );
	}

	public void ResetTargetObjects()
	{
		state = eTransitionState.OUT;
		
		for ( int i = 0; i < targetObjectList.Count; ++i )
		{
			ButtonInteractionTargetObject target = targetObjectList[i] as ButtonInteractionTargetObject;
			target.ResetTargetToNormalValues();
		}
	}

	/// <summary>
	/// Only starts or reverses a transition; a transitioning state reaches IN or OUT in
	/// UpdateTargets. For example, IN with false becomes TRANSITIONING_OUT, while OUT with false
	/// stays OUT.
	/// </summary>
	private void UpdateTransitionState( bool zIsTransitionIn )
	{
		switch( state )
		{
		case eTransitionState.IN:
			if ( zIsTransitionIn == false )
				state = eTransitionState.TRANSITIONING_OUT;
			break;
		case eTransitionState.OUT:
			if ( zIsTransitionIn == true )
				state = eTransitionState.TRANSITIONING_IN;
			break;
		case eTransitionState.TRANSITIONING_IN:
			if ( zIsTransitionIn == false )
				state = eTransitionState.TRANSITIONING_OUT;
			break;
		case eTransitionState.TRANSITIONING_OUT:
			if ( zIsTransitionIn == true )
				state = eTransitionState.TRANSITIONING_IN;
			break;
		}
	}

	public bool IsTransitioning()
	{
		switch( state )
		{
		case eTransitionState.IN:
			return false;
		case eTransitionState.OUT:
			return false;
		case eTransitionState.TRANSITIONING_IN:
			return true;
		case eTransitionState.TRANSITIONING_OUT:
			return true;
		default:
			return false;
		}
	}

	private void UpdateTargets( bool zIsTransitionIn )
	{
		bool anyTargetStillLoading = false;

		for ( int i = 0; i < targetObjectList.Count; ++i )
		{
			ButtonInteractionTargetObject target = targetObjectList[i] as ButtonInteractionTargetObject;

			// Settled states pass zero elapsed time, so targets are still refreshed at their
			// current lerp but time does not advance them.
			bool updateLerp = state == eTransitionState.TRANSITIONING_IN || state == eTransitionState.TRANSITIONING_OUT;
			float deltaTime = updateLerp ? Time.deltaTime : 0.0f;
			float lerp = target.UpdateLerps( deltaTime, zIsTransitionIn );
			switch( state )
			{
			case eTransitionState.IN:
				break;
			case eTransitionState.OUT:
				break;
			case eTransitionState.TRANSITIONING_IN:
				if ( lerp < 1.0f ) anyTargetStillLoading = true;
				break;
			case eTransitionState.TRANSITIONING_OUT:
				if ( lerp > 0.0f ) anyTargetStillLoading = true;
				break;
			}
		}

		// A transition ends only when every target is done. During TRANSITIONING_IN with lerps of
		// 1.0 and 0.6 the state stays put; once both read 1.0 it becomes IN. With an empty list
		// the state settles on the same call.
		if ( anyTargetStillLoading == false )
		{
			if ( state == eTransitionState.TRANSITIONING_OUT )
			{
				state = eTransitionState.OUT;
			}
			else if ( state == eTransitionState.TRANSITIONING_IN )
			{
				state = eTransitionState.IN;
			}
		}
	}

	private void SetTargetObjectValues( List<ButtonInteractionProfileTargetData> zTransitionTargetList )
	{
		for ( int i = 0; i < targetObjectList.Count; ++i )
		{
			ButtonInteractionTargetObject thisTargetObject = targetObjectList[i] as ButtonInteractionTargetObject;
			// A target with no data entry of the same id gets null passed to CacheValues.
			ButtonInteractionProfileTargetData zTargetData = zTransitionTargetList.Find( x => x.id == thisTargetObject.targetId );
			thisTargetObject.CacheValues( zTargetData );
		}
		setTargetValues = true;
	}
}

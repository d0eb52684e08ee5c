/*
 * Drives a group of transitions as one. Initialise gathers every DebugTransition component on
 * transitionsObject except itself, stretches its own duration to the longest among them, then
 * initialises itself and each child with the same flag. UpdateTransition forwards each update to
 * every child, and ReflectTransitionProp is empty because the children apply the visuals.
 */
using System.Collections.Generic;
using UnityEngine;

public class DebugCompoundTransition : DebugTransition {
    [SerializeField] protected GameObject transitionsObject;

    List<DebugTransition> transitions = new List<DebugTransition>();

    public override void Initialise( bool zShouldBeActive ) {
        transitions = new List<DebugTransition>();
        DebugTransition[] newTransitions = transitionsObject.GetComponents<DebugTransition>();
        transitions.AddRange( newTransitions );

        transitions.RemoveAll( p => { return p == this; } );

        // Own 0.5 seconds with children of 1 and 2 seconds gives 2.
        float longestDuration = transitionDuration;
		foreach( DebugTransition transition in transitions ) {
            if ( transition.TransitionDuration > longestDuration) {
                longestDuration = transition.TransitionDuration;
            }
        }

        transitionDuration = longestDuration;

        base.Initialise( zShouldBeActive );
        foreach( DebugTransition transition in transitions ) {
            transition.Initialise( zShouldBeActive );
        }
    }

    public override void UpdateTransition( bool zShouldBeActive ) {
        base.UpdateTransition( zShouldBeActive );
        foreach( DebugTransition transition in transitions ) {
            transition.UpdateTransition( zShouldBeActive );
        }
    }

    protected override void ReflectTransitionProp() { }

}

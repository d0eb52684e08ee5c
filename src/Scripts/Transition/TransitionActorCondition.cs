/*
 * Base class for checks that decide through CanPlay whether a transition may play.
 */
using UnityEngine;

public abstract class TransitionActorCondition : MonoBehaviour
{
	public abstract bool CanPlay ();
}

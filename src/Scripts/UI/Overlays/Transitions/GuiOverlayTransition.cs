using UnityEngine;


/// <summary>
/// Base class components for overlay transitions. Each transition holds one sequence.
/// Items inheriting from this class will most likely need a way to fetch the underlying <see cref="Sequence"/>, useful if it
/// is a single instance that can be determined at run-time.
/// </summary>
public class GuiOverlayTransition : MonoBehaviour
{

	/// <summary>
	/// These two values are the key FindTransition searches by.
	/// </summary>
	[SerializeField] private eTransitionType transitionType;
	[SerializeField] private eGuiOverlayTransitionType overlayTransitionType;
	

	protected Sequence sequence;
	
	public eTransitionType TransitionType
	{
		get
		{
			return transitionType;
		}
	}
	
	
	public eGuiOverlayTransitionType OverlayTransitionType
	{
		get
		{
			return overlayTransitionType;
		}
	}
	
	public Sequence Sequence
	{
		get
		{
			// Lazy so the sequence is also found before Awake. Null if this game object has no
			// Sequence.
			if (sequence == null)
			{
				// first preference is the sequence on current game object
				sequence = GetComponent<Sequence>();
			}
			return sequence;
		}
	}



	protected virtual void Awake()
	{
		sequence = GetComponent<Sequence>();
	}
}

/*
 * Fades a widget's colour between colourOut, white at zero alpha by default, and colourIn, white,
 * along a curve that is linear by default. Awake finds the widget on this object, and
 * ReflectTransitionProp looks it up again while it is still unset.
 */
using UnityEngine;


public class DebugSpriteColourTransition : DebugTransition
{
	[SerializeField]
	protected Color colourIn = Color.white;
	
	[SerializeField]
	protected Color colourOut = new Color(1f,1f,1f,0f);
	
	[SerializeField]
	protected AnimationCurve transitionCurve = AnimationCurve.Linear(0f, 0f, 1f, 1f);
	
	
	protected virtual AnimationCurve Curve
	{
		get
		{
			return transitionCurve;
		}
	}
	
	
	private UIWidget sprite;
	
	
	private void Awake()
	{
		Find();
	}
	
	private void Find()
	{
		sprite = GetComponent<UIWidget>();
	}
	
	protected override void ReflectTransitionProp()
	{
		if(sprite == null)
		{
			Find();
		}
		
		Color zA;
		Color zB;
		
		switch(state)
		{
			case eState.IN:
			default:
				zA = colourOut;
				zB = colourIn;
				break;
			case eState.OUT:
			case eState.TRANSITIONING_OUT:
				zA = colourIn;
				zB = colourOut;
				break;
		}
		
		float zEvaluateAt = Curve.Evaluate(TransitionProportion);
		
		// Color.Lerp clamps its factor. With the default curve at proportion 0.5 going in, alpha
		// is 0.5.
		Color zC = Color.Lerp(zA, zB, zEvaluateAt);
		sprite.color = zC;
	}
}

/*
 * Pulses a widget's colour between colour1 and colour2. The factor comes from
 * MoreMathf.NormalisedSin of timer over period. The timer restarts from zero after each disable.
 */
using UnityEngine;


[RequireComponent(typeof(UIWidget))]
public class DebugUIWidgetColourPulse : MonoBehaviour
{
	private UIWidget widget;
	
	[SerializeField]
	private Color colour1;
	
	[SerializeField]
	private Color colour2;
	
	[SerializeField]
	private float period;
	
	private float timer;
	
	
	
	private void Awake()
	{
		widget = GetComponent<UIWidget>();
	}
	
	private void Update()
	{
		timer += Time.deltaTime;
		
		// Color.Lerp clamps its factor to 0..1.
		Color zColour = Color.Lerp(colour1, colour2, MoreMathf.NormalisedSin(timer/period));
		
		widget.color = zColour;
	}
	
	private void OnDisable()
	{
		timer = 0;
	}
}

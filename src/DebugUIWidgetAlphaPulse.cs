/*
 * Pulses a widget's alpha between minAlpha and maxAlpha. The lerp factor comes from
 * MoreMathf.NormalisedSin of timer over period. The timer resets when disabled, so each enable
 * restarts the pulse.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
public class DebugUIWidgetAlphaPulse : MonoBehaviour
{
	private UIWidget widget;
	
	[SerializeField]
	private float minAlpha;
	
	[SerializeField]
	private float maxAlpha;
	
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
		
		// Mathf.Lerp clamps its factor to 0..1.
		float alpha = Mathf.Lerp(minAlpha, maxAlpha, MoreMathf.NormalisedSin(timer/period));
		
		widget.alpha = alpha;
	}
	
	private void OnDisable()
	{
		timer = 0;
	}
}

/*
 * Exposes the inspector-assigned worker's DrawingDuration as a cheat slider from 10 to 60. The
 * getter reads the worker back, so the slider shows its current value.
 */
using UnityEngine;

public class CheatChangePassPlayDrawingDuration : SingletonMonoBehaviour<CheatChangePassPlayDrawingDuration>
{
	[SerializeField]
	private PassPlayWorker	worker	= null;
	
	private void Start()
	{
		StaticCheatObject.RegisterFloatSliderCheat( "Debug/PassPlay/PassPlayDrawingDuration", 10.0f, 60.0f, SetDuration, GetDuration );
	}

	private void SetDuration( float zValue )
	{
		worker.DrawingDuration = zValue;
	}

	private float GetDuration()
	{
		return worker.DrawingDuration;
	}
}

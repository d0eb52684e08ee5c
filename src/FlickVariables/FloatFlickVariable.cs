/*
 * Adds a float slider cheat with a minimum and maximum and scales the value on read; for example,
 * a stored 0.3 with a scale of 100 reads as 30.
 */
using System;

public class FloatFlickVariable : FlickVariable<float>
{
	private float scaleUpWhenRead;

	public FloatFlickVariable(String zCheatPath, 
	                          float zMinValue, float zMaxValue, 
	                          float zInitialValue, float zScaleUpWhenRead = 1.0f)
	: base(zInitialValue, zCheatPath)
	{
		scaleUpWhenRead = zScaleUpWhenRead;

		StaticCheatObject.RegisterFloatSliderCheat(zCheatPath, zMinValue, zMaxValue, SetValueInternal, GetValueInternal);
	}

	public override float Value
	{
		get { return value * scaleUpWhenRead; }
	}
}

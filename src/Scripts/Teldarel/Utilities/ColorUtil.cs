/*
 * Returns a random opaque color, with each channel drawn from Random.value.
 */
using System;
using UnityEngine;

public static class ColorUtil
{
	public static Color RandomColor()
	{
		return new Color( UnityEngine.Random.value, UnityEngine.Random.value, UnityEngine.Random.value );
	}
}

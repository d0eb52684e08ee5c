/*
 * Serializable pairing of a display object with how many seconds the loading screen worker keeps
 * it shown.
 */
using System;
using UnityEngine;

[Serializable]
public class LoadingScreenDisplayData
{
	[SerializeField]
	private GameObject display;

	public GameObject Display
	{
		get
		{
			return display;
		}
	}

	[SerializeField]
	private float shownDuration;

	public float ShownDuration
	{
		get
		{
			return shownDuration;
		}
	}
}

/*
 * Serializable holder pointing the timer relayer at the overlay view whose events it relays.
 */
using System;
using UnityEngine;

[Serializable]
public class TimerDisplayOverlaySharedUserInputs
{
	[SerializeField]
	public TimerDisplayOverlayView overlayView;
}

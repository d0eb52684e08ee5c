/*
 * Event data that carries the screen rectangle of a clicked button, set once at construction.
 */
using System;
using UnityEngine;

public class ButtonWithRectClickedEventArgs : System.EventArgs
{
	public ButtonWithRectClickedEventArgs(Rect zButtonScreenRect)
	{
		ButtonScreenRect = zButtonScreenRect;
	}

	public Rect ButtonScreenRect { get; private set; }
}

/*
 * Event arguments that hold the entered text, set once in the constructor and read-only
 * afterwards.
 */
using System;
using UnityEngine;

public class GuiInputFieldEventArgs : EventArgs
{
	private string enteredText;
	
	public GuiInputFieldEventArgs( string zEnteredText )
	{
		this.enteredText = zEnteredText;
	}
	
	public string EnteredText
	{
		get
		{
			return this.enteredText;
		}
	}
}

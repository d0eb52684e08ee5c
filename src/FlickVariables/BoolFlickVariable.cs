/*
 * Registers a boolean toggle cheat that reads and writes this variable's value, under the given
 * cheat path.
 */
using UnityEngine;
using System;

public class BoolFlickVariable : FlickVariable<bool>
{
	public BoolFlickVariable(String zCheatPath, bool zInitialValue)
	: base(zInitialValue, zCheatPath)
	{
		StaticCheatObject.RegisterBooleanToggleCheat(zCheatPath, SetValueInternal, GetValueInternal, KeyCode.None);
	}
}

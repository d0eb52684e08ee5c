/*
 * Serializable state of the text entry screen, seeded from a TextEntryScreenInitialConfiguration.
 * Readers see read-only properties. Intent and mode can be changed only through the explicit
 * IWritableTextEntryScreenState members, and the character limit stays fixed after construction.
 */
using System;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class TextEntryScreenState : TransitioningGuiScreenState, IWritableTextEntryScreenState
{
	[JsonProperty]
	private int maxNumChars;
	[JsonProperty]
	private eTextEntryScreenIntent intent;
	[JsonProperty]
	private eTextEntryScreenMode currentMode;

	public TextEntryScreenState(TextEntryScreenInitialConfiguration zConfiguration) : base(eGuiScreenType.TEXT_ENTRY)
	{
		intent          = zConfiguration.Intent;
		maxNumChars     = zConfiguration.MaxNumChars;
		// Every new screen starts in WRITING mode, whatever the configuration holds.
		currentMode     = eTextEntryScreenMode.WRITING;
	}

	[Obsolete("Serialization only")]
	public TextEntryScreenState() : base(eGuiScreenType.TEXT_ENTRY)
	{
	}

	public int MaxNumChars
	{
		get { return maxNumChars; }
	}

	public eTextEntryScreenIntent Intent
	{
		get { return intent; }
	}

	public eTextEntryScreenMode CurrentMode
	{
		get { return currentMode; }
	}

	eTextEntryScreenIntent IWritableTextEntryScreenState.Intent
	{
		get { return intent; }
		set { intent = value; }
	}

	eTextEntryScreenMode IWritableTextEntryScreenState.CurrentMode
	{
		get { return currentMode; }
		set { currentMode = value; }
	}
}

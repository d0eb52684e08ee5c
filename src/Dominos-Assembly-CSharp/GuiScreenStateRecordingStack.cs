/*
 * Keeps a history of opened screens as serializable recordings: currentRecording is the screen
 * shown now and stackList holds earlier ones, newest last. Add pushes the current recording before
 * replacing it, Pop restores the newest earlier one as current, and the Peek methods look without
 * changing anything.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class GuiScreenStateRecordingStack : SaveableState
{
	public void Add(eGuiScreenType zType, GuiScreenInitialConfiguration zConfig = null)
	{
		// Opening INITIAL wipes the history; if the current screen is of another type, it is then
		// pushed, leaving a single entry.
		if (zType == eGuiScreenType.INITIAL)
		{
			this.stackList.Clear();
		}
		// Re-adding the current type does nothing, so its stored configuration is not updated.
		// Example: with current INITIAL, Add(DRAWING) gives list [INITIAL] and current DRAWING;
		// Add(WAIT) then gives [INITIAL, DRAWING] and current WAIT.
		if (zType != this.currentRecording.Type)
		{
			this.stackList.Add(this.currentRecording);
			this.currentRecording = new GUIScreenStateRecording(zType, zConfig);
		}
	}

	public GUIScreenStateRecording Pop()
	{
		if (this.stackList.Count > 0)
		{
			GUIScreenStateRecording guiscreenStateRecording = this.stackList[this.stackList.Count - 1];
			this.stackList.Remove(guiscreenStateRecording);
			// The popped recording becomes current, so in the example above Pop returns DRAWING,
			// leaves [INITIAL] and makes DRAWING current.
			this.currentRecording = guiscreenStateRecording;
			return guiscreenStateRecording;
		}
		// An empty history yields a new INITIAL recording and leaves currentRecording unchanged.
		return new GUIScreenStateRecording(eGuiScreenType.INITIAL, null);
	}

	public GUIScreenStateRecording Peek()
	{
		if (this.stackList.Count > 0)
		{
			return this.stackList[this.stackList.Count - 1];
		}
		return new GUIScreenStateRecording(eGuiScreenType.INITIAL, null);
	}

	/// <summary>
	/// zSteps must be zero or more and counts back from the newest entry: with three entries, 0
	/// gives index 2 and 1 gives index 1; a zSteps not below the count yields a new INITIAL
	/// recording.
	/// </summary>
	public GUIScreenStateRecording Peek(int zSteps)
	{
		if (this.stackList.Count > zSteps)
		{
			return this.stackList[this.stackList.Count - (zSteps + 1)];
		}
		return new GUIScreenStateRecording(eGuiScreenType.INITIAL, null);
	}

	public GUIScreenStateRecording Current()
	{
		return this.currentRecording;
	}

	[JsonProperty]
	private List<GUIScreenStateRecording> stackList = new List<GUIScreenStateRecording>();

	[JsonProperty]
	private GUIScreenStateRecording currentRecording = new GUIScreenStateRecording(eGuiScreenType.INITIAL, null);
}

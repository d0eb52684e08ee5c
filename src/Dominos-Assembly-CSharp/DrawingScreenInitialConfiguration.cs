/*
 * Describes how a drawing screen starts: navigation area mode, intent, and instruction text
 * flagged as either literal text or a string id. DrawingScreenState copies all four values when
 * built, and the factory falls back to PartyGameTopDrawerDrawing when it gets no drawing
 * configuration. The static presets are shared objects whose instruction fields have public
 * setters, so Clone is the way to get an independent copy to customise.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class DrawingScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	/// <summary>
	/// Leaves every field at its default, including a null instructionText, for the serializer to
	/// fill.
	/// </summary>
	public DrawingScreenInitialConfiguration()
	{
	}

	public DrawingScreenInitialConfiguration(eGuiNavigationAreaMode zNavigationAreaMode, eDrawingScreenIntent zIntent)
	{
		this.navigationAreaMode = zNavigationAreaMode;
		this.intent = zIntent;
		// Presets start with an empty, not null, instruction and the string-id flag false.
		this.instructionText = string.Empty;
	}

	[JsonProperty]
	private eGuiNavigationAreaMode navigationAreaMode;

	[JsonProperty]
	private eDrawingScreenIntent intent;

	[JsonProperty]
	private string instructionText;

	[JsonProperty]
	private bool instructionTextIsStringId;

	public eGuiNavigationAreaMode NavigationAreaMode
	{
		get
		{
			return this.navigationAreaMode;
		}
	}

	public eDrawingScreenIntent Intent
	{
		get
		{
			return this.intent;
		}
	}

	public string InstructionText
	{
		get
		{
			return this.instructionText;
		}
		set
		{
			this.instructionText = value;
		}
	}

	public bool InstructionTextIsStringId
	{
		get
		{
			return this.instructionTextIsStringId;
		}
		set
		{
			this.instructionTextIsStringId = value;
		}
	}

	/// <summary>
	/// Copies all four fields into a new object, so setting InstructionText on the result leaves a
	/// shared preset such as ChallengeDrawing untouched.
	/// </summary>
	public static DrawingScreenInitialConfiguration Clone(DrawingScreenInitialConfiguration zToClone)
	{
		return new DrawingScreenInitialConfiguration(zToClone.NavigationAreaMode, zToClone.Intent)
		{
			instructionText = zToClone.instructionText,
			instructionTextIsStringId = zToClone.instructionTextIsStringId
		};
	}

	/// <summary>
	/// Only ChallengeDrawing shows the back button; every other preset shows nothing in the
	/// navigation area.
	/// </summary>
	public static DrawingScreenInitialConfiguration PartyGameTopDrawerDrawing = new DrawingScreenInitialConfiguration(eGuiNavigationAreaMode.SHOWING_NOTHING, eDrawingScreenIntent.PARTY_GAME_TOP_DRAWER_DRAWING);

	public static DrawingScreenInitialConfiguration PartyGameCanvasDrawing = new DrawingScreenInitialConfiguration(eGuiNavigationAreaMode.SHOWING_NOTHING, eDrawingScreenIntent.PARTY_GAME_CANVAS_DRAWING);

	public static DrawingScreenInitialConfiguration PartyGameQuickDrawDrawing = new DrawingScreenInitialConfiguration(eGuiNavigationAreaMode.SHOWING_NOTHING, eDrawingScreenIntent.PARTY_GAME_QUICK_DRAW_DRAWING);

	public static DrawingScreenInitialConfiguration ChallengeDrawing = new DrawingScreenInitialConfiguration(eGuiNavigationAreaMode.SHOWING_BACK_BUTTON, eDrawingScreenIntent.CHALLENGE_DRAWING);

	public static DrawingScreenInitialConfiguration PassPlayDrawing = new DrawingScreenInitialConfiguration(eGuiNavigationAreaMode.SHOWING_NOTHING, eDrawingScreenIntent.PASS_PLAY_DRAWING);
}

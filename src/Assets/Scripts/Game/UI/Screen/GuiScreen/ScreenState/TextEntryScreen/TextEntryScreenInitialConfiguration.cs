/*
 * Opt-in JSON setup data for the text entry screen: purpose, character limit and optional texts.
 * PartyGameTextEntry and ChallengeTextEntry are shared static instances whose Intent and
 * MaxNumChars have public setters, so changing one of them affects every later user of it. Clone
 * builds an independent instance from Intent and MaxNumChars only.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class TextEntryScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	public const int PARTY_GAME_MAX_CHARS = 70;
	public const int CHALLENGE_MAX_CHARS = 80;

	[JsonProperty]
	private eTextEntryScreenIntent intent;
	[JsonProperty]
	private int maxNumChars;
	[JsonProperty]
	private string title;
	[JsonProperty]
	private string description;

	/// <summary>
	/// Title and description are not set here and keep their defaults.
	/// </summary>
	public TextEntryScreenInitialConfiguration(eTextEntryScreenIntent zIntent, int zMaxNumChars)
	{
		intent          = zIntent;
		maxNumChars     = zMaxNumChars;
	}

	public eTextEntryScreenIntent Intent
	{
		get { return intent; }
		set { intent = value; }
	}

	public int MaxNumChars
	{
		get { return maxNumChars; }
		set { maxNumChars = value; }
	}

	/// <summary>
	/// Copies only Intent and MaxNumChars; title and description of the result keep their defaults.
	/// </summary>
	public static TextEntryScreenInitialConfiguration Clone(TextEntryScreenInitialConfiguration zToClone)
	{
		var newConfig = new TextEntryScreenInitialConfiguration(zToClone.Intent, zToClone.MaxNumChars);
		return newConfig;
	}

	public static TextEntryScreenInitialConfiguration PartyGameTextEntry = new TextEntryScreenInitialConfiguration(
			eTextEntryScreenIntent.PARTY_GAME_TEXT_ENTRY, PARTY_GAME_MAX_CHARS);
	public static TextEntryScreenInitialConfiguration ChallengeTextEntry = new TextEntryScreenInitialConfiguration(
			eTextEntryScreenIntent.CHALLENGE_QUESTION, CHALLENGE_MAX_CHARS);
}

/*
 * Defines the JSON payload classes that clients send back, plus a few quiz-state and question
 * messages; each derives from JSONMessage and implements IValidatable. Public fields start at a
 * sentinel value, such as -1, a marker string, NotSet or UNKNOWN. GetIsValid accepts a message
 * only once the required fields have moved off those sentinels. Where MessageReset is overridden,
 * it puts some or all of those fields back to their sentinels so the instance reads as unset
 * again. Response-style classes also require Response to equal one specific eResponseType, so a
 * payload whose Response names another kind is rejected. The quiz-state classes override
 * Deserialise to pull each field out of a key/value dictionary through StateJSONConvertor.
 */
using System.Collections.Generic;
using NetworkLibrary;
using UnityEngine;

public class AnswerIndexResponseMessage : JSONMessage, IValidatable
{
	/// <summary>
	/// -1 marks "no answer"; GetIsValid accepts 0 and above, so index 0 is a real first answer.
	/// </summary>
	public int AnswerIndex = -1;

	public bool GetIsValid()
	{
		return this.AnswerIndex >= 0;
	}

	protected override void MessageReset()
	{
		this.AnswerIndex = -1;
	}
}

public class JokerConsumedResponseMessage : JSONMessage, IValidatable
{
	public eResponseType Response;
	/// <summary>
	/// GetIsValid ignores this flag, so both true and false pass as long as Response is
	/// JokerConsumed.
	/// </summary>
	public bool jokerConsumed;

	public bool GetIsValid()
	{
		return this.Response == eResponseType.JokerConsumed;
	}

	protected override void MessageReset()
	{
		this.Response = eResponseType.NotSet;
	}
}

public class ContinuePressedResponseMessage : JSONMessage, IValidatable
{
	public eResponseType Response;

	public bool GetIsValid()
	{
		return this.Response == eResponseType.ContinuePressed;
	}

	protected override void MessageReset()
	{
		this.Response = eResponseType.NotSet;
	}
}

public class UsePicPressedResponseMessage : JSONMessage, IValidatable
{
	public eResponseType Response;

	public bool GetIsValid()
	{
		return this.Response == eResponseType.UsePicPressed;
	}

	protected override void MessageReset()
	{
		this.Response = eResponseType.NotSet;
	}
}

public class TextAnswerReponseMessage : JSONMessage, IValidatable
{
	/// <summary>
	/// The marker is compared by value in GetIsValid, so any other text counts as a supplied
	/// answer.
	/// </summary>
	private static string s_notSetText = "***NOT_SET_TEXT_ANSWER";
	public eResponseType Response;
	public string Text = TextAnswerReponseMessage.s_notSetText;

	public bool GetIsValid()
	{
		// Both tests are needed: the right Response kind alone is not enough if Text still holds
		// the marker.
		return this.Response == eResponseType.TextAnswer && this.Text != TextAnswerReponseMessage.s_notSetText;
	}

	protected override void MessageReset()
	{
		this.Response = eResponseType.NotSet;
	}
}

public class PlayerNameResponseMessage : JSONMessage, IValidatable
{
	/// <summary>
	/// Same marker scheme as the text answer: Text must differ from this string for the name to
	/// count as set.
	/// </summary>
	private static string s_notSetText = "***NOT_SET_PLAYER_NAME";
	public eResponseType Response;
	public string Text = PlayerNameResponseMessage.s_notSetText;

	public bool GetIsValid()
	{
		return this.Response == eResponseType.PlayerName && this.Text != PlayerNameResponseMessage.s_notSetText;
	}

	protected override void MessageReset()
	{
		this.Response = eResponseType.NotSet;
	}
}

public class PlayerCardResponseMessage : JSONMessage, IValidatable
{
	/// <summary>
	/// Same marker scheme again; the card text is valid only once it differs from this string.
	/// </summary>
	private static string s_notSetText = "***NOT_SET_PLAYER_CARD";
	public eResponseType Response;
	public string Text = PlayerCardResponseMessage.s_notSetText;

	public bool GetIsValid()
	{
		return this.Response == eResponseType.PlayerCard && this.Text != PlayerCardResponseMessage.s_notSetText;
	}

	protected override void MessageReset()
	{
		this.Response = eResponseType.NotSet;
	}
}

public class UGCDeclinedMessage : JSONMessage, IValidatable
{
	public eResponseType Response;

	public bool GetIsValid()
	{
		return this.Response == eResponseType.UGCDeclined;
	}

	protected override void MessageReset()
	{
	}
}

public class StartGameButtonPressedResponseMessage : JSONMessage, IValidatable
{
	public eResponseType Response;

	public bool GetIsValid()
	{
		return this.Response == eResponseType.StartButtonPressed;
	}

	protected override void MessageReset()
	{
	}
}

public class DeviceInfoMessage : JSONMessage, IValidatable
{
	public eResponseType Response;
	public eDeviceSize DeviceSize;
	public eDeviceOS DeviceOS;
	public string DeviceModel = string.Empty;
	public string DeviceType = string.Empty;
	public string DeviceUID = string.Empty;
	public string DeviceOperatingSystem = string.Empty;

	public bool GetIsValid()
	{
		// All three checks must pass; the four string fields are never checked, so they may still
		// be empty on a valid message.
		return this.Response == eResponseType.DeviceInfo && this.DeviceSize != eDeviceSize.UNKNOWN && this.DeviceOS != eDeviceOS.UNKNOWN;
	}

	protected override void MessageReset()
	{
		this.Response = eResponseType.NotSet;
		this.DeviceSize = eDeviceSize.UNKNOWN;
		this.DeviceOS = eDeviceOS.UNKNOWN;
	}
}

public class TopDrawerPhotoTakenResponseMessage : JSONMessage, IValidatable
{
	public eResponseType Response;

	public bool GetIsValid()
	{
		return this.Response == eResponseType.TopDrawerPhotoTaken;
	}

	protected override void MessageReset()
	{
		this.Response = eResponseType.NotSet;
	}
}

public class TrophyPhotoFXInfoMessage : JSONMessage, IValidatable
{
	public string ImageGUID = string.Empty;
	public bool usesFX;

	public bool GetIsValid()
	{
		// Only the GUID is checked, so usesFX may be either value; an empty GUID (Length 0) fails.
		return this.ImageGUID.Length > 0;
	}
}

public class TrophyDrawingColouringInfoMessage : JSONMessage, IValidatable
{
	public string ImageGUID = string.Empty;
	/// <summary>
	/// The -1 colour counts are not part of validity; only ImageGUID decides it.
	/// </summary>
	public int ColoursUsed = -1;
	public int ColoursAvailable = -1;

	public bool GetIsValid()
	{
		return this.ImageGUID.Length > 0;
	}
}

public class ClientDisconnectMessage : JSONMessage, IValidatable
{
	public bool GetIsValid()
	{
		// Carries no payload, so every instance is valid.
		return true;
	}
}

public class AnswerTextQuizStateMessage : JSONMessage, IValidatable
{
	private const string s_notSetText = "***NOTSETANSWERTEXT";
	public string AnswerText = AnswerTextQuizStateMessage.s_notSetText;
	public int PlayerID = -1;

	public bool GetIsValid()
	{
		// PlayerID > -1 accepts 0 and up; both the text and the ID must be set.
		return this.AnswerText != AnswerTextQuizStateMessage.s_notSetText && this.PlayerID > -1;
	}

	protected override void MessageReset()
	{
		this.AnswerText = s_notSetText;
		this.PlayerID = -1;
	}

	/// <summary>
	/// The key strings are literals, so renaming a field does not change which key is read.
	/// </summary>
	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		this.AnswerText = StateJSONConvertor.GetObject< string >( zDictionary, "AnswerText" );
		this.PlayerID = StateJSONConvertor.GetInt( zDictionary, "PlayerID" );
	}
}

public class WouldYouRatherAnswerTextQuizMessage : JSONMessage, IValidatable
{
	private const string s_notSetText = "---NOTSETTEXT---";
	public string AnswerText = WouldYouRatherAnswerTextQuizMessage.s_notSetText;
	public int AnswerId = -1;

	public bool GetIsValid()
	{
		// Same rule as the quiz answer text, but with its own marker and AnswerId in place of
		// PlayerID.
		return this.AnswerText != WouldYouRatherAnswerTextQuizMessage.s_notSetText && this.AnswerId > -1;
	}

	protected override void MessageReset()
	{
		this.AnswerText = s_notSetText;
		this.AnswerId = -1;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		this.AnswerText = StateJSONConvertor.GetObject< string >( zDictionary, "AnswerText" );
		this.AnswerId = StateJSONConvertor.GetInt( zDictionary, "AnswerId" );
	}
}

public class SyncJokersQuizStateMessage : JSONMessage, IValidatable
{
	/// <summary>
	/// -1 means unknown; a count of 0 jokers is a valid, set value.
	/// </summary>
	public int NumJokers = -1;

	public bool GetIsValid()
	{
		return this.NumJokers > -1;
	}

	protected override void MessageReset()
	{
		this.NumJokers = -1;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		this.NumJokers = StateJSONConvertor.GetInt( zDictionary, "NumJokers" );
	}
}

public class PlayerNameQuizStateMessage : JSONMessage, IValidatable
{
	private const string s_notSetText = "***NOTSETPLAYERNAME";
	public string PlayerName = PlayerNameQuizStateMessage.s_notSetText;
	public int PlayerID = -1;

	public bool GetIsValid()
	{
		// A name equal to the marker, or a PlayerID of -1, fails.
		return this.PlayerName != PlayerNameQuizStateMessage.s_notSetText && this.PlayerID > -1;
	}

	protected override void MessageReset()
	{
		this.PlayerName = s_notSetText;
		this.PlayerID = -1;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		this.PlayerName = StateJSONConvertor.GetObject< string >( zDictionary, "PlayerName" );
		this.PlayerID = StateJSONConvertor.GetInt( zDictionary, "PlayerID" );
	}
}

public class QuestionDataMessage : JSONMessage, IValidatable
{
	public RoundType RoundType = RoundType.NoType;
	public string QuestionText = string.Empty;

	/// <summary>
	/// Always true here; being virtual lets a subclass add its own checks.
	/// </summary>
	public virtual bool GetIsValid()
	{
		return true;
	}

	protected override void MessageReset()
	{
		this.RoundType = RoundType.NoType;
		this.QuestionText = string.Empty;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		// RoundType is read as an enum through GetEnum, while QuestionText is read as a plain
		// string object.
		this.RoundType = StateJSONConvertor.GetEnum< RoundType >( zDictionary, "RoundType" );
		this.QuestionText = StateJSONConvertor.GetObject< string >( zDictionary, "QuestionText" );
	}
}

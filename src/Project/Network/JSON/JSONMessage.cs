/*
 * Defines the command messages a client receives, each derived from ClientQuizCommandMessage,
 * which supplies the action field and its own Deserialise. Every Deserialise override here calls
 * base.Deserialise before reading its own keys, so the inherited action is in place when the
 * message's fields are filled. Most GetIsValid overrides first require action to equal one
 * specific eAction and then check field sentinels. ClientActivityCommandMessage and
 * ClientMessageCollectionCommandMessage carry nested messages as JSON strings. They pass each
 * string to JSONReceive.TryHandle with a callback that stores the parsed result, so their contents
 * exist only if those callbacks run.
 */
using System;
using System.Collections.Generic;
using NetworkLibrary;

public class ClientHoldingScreenCommandMessage : ClientQuizCommandMessage
{
	private const string s_notSetHoldingScreenText = "***NOTSETHOLDINGSCREENTEXT";
	public string HoldingScreenText = ClientHoldingScreenCommandMessage.s_notSetHoldingScreenText;
	/// <summary>
	/// Starts at STRING_HACKS rather than NOT_SET, so a fresh instance passes the NOT_SET test
	/// unless deserialisation writes NOT_SET.
	/// </summary>
	public eHoldingScreenType HoldingScreenType = eHoldingScreenType.STRING_HACKS;
	public bool ShowPortraitPhotoControls;
	/// <summary>
	/// -1 is the unset marker; it is only checked for the two other-player screen types, which need
	/// 1 or higher.
	/// </summary>
	public int OtherPlayerIndex = -1;

	/// <summary>
	/// Checks run in order and the first failing one returns false.
	/// </summary>
	public override bool GetIsValid()
	{
		if( this.action != eAction.HoldingScreen )
		{
			return false;
		}
		if( this.HoldingScreenText == ClientHoldingScreenCommandMessage.s_notSetHoldingScreenText )
		{
			return false;
		}
		if( this.HoldingScreenType == eHoldingScreenType.NOT_SET )
		{
			return false;
		}
		// Example: OTHER_PLAYER_TAKING_PHOTO with OtherPlayerIndex 0 returns false, while with
		// index 1 it reaches true. Other screen types ignore the index entirely.
		if( (this.HoldingScreenType == eHoldingScreenType.OTHER_PLAYER_CHOOSING_UGC || this.HoldingScreenType == eHoldingScreenType.OTHER_PLAYER_TAKING_PHOTO) && this.OtherPlayerIndex < 1 )
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Restores only the text marker; type, photo-controls flag and index keep their last values.
	/// </summary>
	protected override void DerivedReset()
	{
		this.HoldingScreenText = ClientHoldingScreenCommandMessage.s_notSetHoldingScreenText;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		// Base fields are read first, then the four holding-screen keys in turn.
		base.Deserialise( zDictionary );
		this.HoldingScreenText = StateJSONConvertor.GetObject< string >( zDictionary, "HoldingScreenText" );
		this.ShowPortraitPhotoControls = StateJSONConvertor.GetObject< bool >( zDictionary, "ShowPortraitPhotoControls" );
		this.HoldingScreenType = StateJSONConvertor.GetEnum< eHoldingScreenType >( zDictionary, "HoldingScreenType" );
		this.OtherPlayerIndex = StateJSONConvertor.GetInt( zDictionary, "OtherPlayerIndex" );
	}
}

public class ClientTextEntryCommandMessage : ClientQuizCommandMessage
{
	private const string s_notSetTitleText = "***NOTSETTEXTENTRYTITLE";
	public string TitleText = ClientTextEntryCommandMessage.s_notSetTitleText;

	public override bool GetIsValid()
	{
		// Needs both the TextEntry action and a title that differs from the marker.
		return this.action == eAction.TextEntry && this.TitleText != ClientTextEntryCommandMessage.s_notSetTitleText;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		this.TitleText = StateJSONConvertor.GetObject< string >( zDictionary, "TitleText" );
	}
}

public class ClientScenarioTransitionCommandMessage : ClientQuizCommandMessage
{
	/// <summary>
	/// -99 marks unset, but GetIsValid does not look at Scenario, so -99 can pass.
	/// </summary>
	public int Scenario = -99;

	public override bool GetIsValid()
	{
		return this.action == eAction.ScenarioTransition;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		this.Scenario = StateJSONConvertor.GetInt( zDictionary, "Scenario" );
	}
}

public class ClientAnswerCommandMessage : ClientQuizCommandMessage
{
	private const string s_notSetQuestionBarText = "****NOTSETQUESTIONBARTEXT";
	public bool jokersEnabled;
	public RoundType roundID = RoundType.NoType;
	public string questionBarText = ClientAnswerCommandMessage.s_notSetQuestionBarText;
	/// <summary>
	/// Created inline, so the list is never null even before Deserialise.
	/// </summary>
	public List< string > ImageGUIDs = new List< string >();

	public override bool GetIsValid()
	{
		// All three must hold: AnswerQuestion action, real bar text and a roundID other than
		// NoType.
		return this.action == eAction.AnswerQuestion && this.questionBarText != ClientAnswerCommandMessage.s_notSetQuestionBarText && this.roundID != RoundType.NoType;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		this.roundID = StateJSONConvertor.GetEnum< RoundType >( zDictionary, "roundID" );
		this.questionBarText = StateJSONConvertor.GetObject< string >( zDictionary, "questionBarText" );
		this.jokersEnabled = StateJSONConvertor.GetObject< bool >( zDictionary, "jokersEnabled" );
		// Cleared first so that deserialising into the same instance again replaces the GUIDs
		// instead of appending to the old ones.
		this.ImageGUIDs.Clear();
		List< object > list = StateJSONConvertor.GetObject< List< object > >( zDictionary, "ImageGUIDs" );
		foreach( object o in list )
		{
			// The (string) cast lets null elements through as null, but any non-string element
			// throws InvalidCastException.
			this.ImageGUIDs.Add( (string)o );
		}
	}
}

public class ClientStartDrawingCommandMessage : ClientQuizCommandMessage
{
	public string CanvasGUID = string.Empty;

	public override bool GetIsValid()
	{
		return this.action == eAction.Drawing;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		this.CanvasGUID = StateJSONConvertor.GetObject< string >( zDictionary, "CanvasGUID" );
	}
}

public class ClientEndOfGameMessage : ClientQuizCommandMessage
{
	public override bool GetIsValid()
	{
		return true;
	}
}

public class ClientJokerCommandMessage : ClientQuizCommandMessage
{
	public int PreNumJokers = -1;
	public int CurNumJokers = -1;

	public override bool GetIsValid()
	{
		// Both joker counts must be 0 or more, and the action must be JokerScreen.
		return this.PreNumJokers >= 0 && this.CurNumJokers >= 0 && this.action == eAction.JokerScreen;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		this.PreNumJokers = StateJSONConvertor.GetInt( zDictionary, "PreNumJokers" );
		this.CurNumJokers = StateJSONConvertor.GetInt( zDictionary, "CurNumJokers" );
	}
}

public class ClientActivityCommandMessage : ClientQuizCommandMessage
{
	/// <summary>
	/// Typed as the base command class, so it can hold whichever command subtype TryHandle passes
	/// to the callback.
	/// </summary>
	public ClientQuizCommandMessage ActivityMessage;
	public ClientHoldingScreenCommandMessage PostActivityMesssage;

	public override bool GetIsValid()
	{
		// Both nested messages must have been stored by their callbacks; on a fresh instance
		// either stays null if its callback never ran.
		return this.action == eAction.ActivityMessage && this.ActivityMessage != null && this.PostActivityMesssage != null;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		// The nested activity is stored as a JSON string under this key and is parsed separately
		// rather than as part of this dictionary.
		string text = StateJSONConvertor.GetObject< string >( zDictionary, "ActivityMessage" );
		// The parsed message reaches this object only through ActivityHandled; if that is not
		// called, ActivityMessage keeps its previous value.
		JSONReceive.TryHandle< ClientQuizCommandMessage >( typeof( ClientQuizCommandMessage ), text, new Action< ClientQuizCommandMessage >( this.ActivityHandled ) );
		string text2 = StateJSONConvertor.GetObject< string >( zDictionary, "PostActivityMessage" );
		// The follow-up message is parsed as the holding-screen type specifically, matching the
		// PostActivityMesssage field.
		JSONReceive.TryHandle< ClientHoldingScreenCommandMessage >( typeof( ClientHoldingScreenCommandMessage ), text2, new Action< ClientHoldingScreenCommandMessage >( this.PostActivityHandled ) );
	}

	private void ActivityHandled( ClientQuizCommandMessage zMessage )
	{
		this.ActivityMessage = zMessage;
	}

	private void PostActivityHandled( ClientHoldingScreenCommandMessage zMessage )
	{
		this.PostActivityMesssage = zMessage;
	}
}

public class ClientMessageCollectionCommandMessage : ClientQuizCommandMessage
{
	public List< ClientQuizCommandMessage > Messages;

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		// A new list is made before anything is parsed, so ValidMessageFound has somewhere to add
		// and earlier contents are dropped.
		this.Messages = new List< ClientQuizCommandMessage >();
		base.Deserialise( zDictionary );
		List< string > list = StateJSONConvertor.GetList< string >( zDictionary, "Messages" );
		foreach( string text in list )
		{
			// Each string is parsed on its own, and the callback appends in list order, so
			// Messages keeps the sender's order for whichever entries reach it.
			JSONReceive.TryHandle< ClientQuizCommandMessage >( typeof( ClientQuizCommandMessage ), text, new Action< ClientQuizCommandMessage >( this.ValidMessageFound ) );
		}
	}

	private void ValidMessageFound( ClientQuizCommandMessage zMessage )
	{
		this.Messages.Add( zMessage );
	}
}

public class ClientMimicThisCommandMessage : ClientQuizCommandMessage
{
	public string MimicPictureGUID = string.Empty;

	public override bool GetIsValid()
	{
		// Valid on the MimicThis action alone; an empty MimicPictureGUID still passes.
		return this.action == eAction.MimicThis;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		this.MimicPictureGUID = StateJSONConvertor.GetObject< string >( zDictionary, "MimicPictureGUID" );
	}
}

public class ClientQuickDrawTakePhotoCommandMessage : ClientQuizCommandMessage
{
	public string CommandText = string.Empty;

	public override bool GetIsValid()
	{
		// Only the action is checked; CommandText may stay empty.
		return this.action == eAction.QuickDrawTakePhoto;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		this.CommandText = StateJSONConvertor.GetObject< string >( zDictionary, "CommandText" );
	}
}

public class ClientTopDrawerTakePhotoCommandMessage : ClientQuizCommandMessage
{
	public string CommandText = string.Empty;

	public override bool GetIsValid()
	{
		// Requires TakeDrawingCanvasPhoto as the action; CommandText is not checked.
		return this.action == eAction.TakeDrawingCanvasPhoto;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		this.CommandText = StateJSONConvertor.GetObject< string >( zDictionary, "CommandText" );
	}
}

public class ClientSelectedUGCRequestMessage : ClientQuizCommandMessage
{
	public string UGCCreationId = string.Empty;

	public override bool GetIsValid()
	{
		// Only the UGCSelection action is checked; UGCCreationId may be empty.
		return this.action == eAction.UGCSelection;
	}

	public override void Deserialise( Dictionary< string, object > zDictionary )
	{
		base.Deserialise( zDictionary );
		this.UGCCreationId = StateJSONConvertor.GetObject< string >( zDictionary, "UGCCreationId" );
	}
}

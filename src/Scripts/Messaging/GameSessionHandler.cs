/*
 * Defines the JSON message classes for sessions, players, chat, content and resource transfers,
 * UGC and quiz commands. Each class exposes public fields for serialisation and a GetIsValid rule
 * that receivers check before acting on a message. Many also have a MessageReset that restores the
 * field defaults. A few override Deserialise or Serialise to handle nested lists and enums by
 * hand. ClientQuizCommandMessage.HandleAllMessageTypes tries each quiz command class in turn
 * through JSONReceive.TryHandle and passes the first valid match, with its timestamp, to a single
 * callback.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using NetworkLibrary;
using System.Collections.Generic;

#region SessionStateMessage
public class SessionStateMessage : JSONMessage, IValidatable
{
	// Attributes required to construct an SessionStateMessage message

	// The ID of the Session
	public int SessionID;

	/// <summary>
	/// Zero, the reset value, fails this check, so a session ID must be 1 or more.
	/// </summary>
	public virtual bool GetIsValid()
	{
		return (SessionID > 0);
	}

	protected override void MessageReset()
	{
		SessionID = 0;
	}
}

public class InterfaceVersionMessage : JSONMessage, IValidatable
{
	public string InterfaceVersion;

	public virtual bool GetIsValid()
	{
		// Any non-null string passes, including an empty one.
		return (InterfaceVersion != null);
	}

	protected override void MessageReset()
	{
		InterfaceVersion = null;
	}
}
#endregion

#region PlayerJoinedMessage
public class PlayerJoinedMessage : JSONMessage, IValidatable
{
	public int CurrentPlayerID = -1;
	public int OldPlayerID = -1;
	public int SlotID = -1;

	/// <summary>
	/// OldPlayerID is not checked and may stay at -1.
	/// </summary>
	public virtual bool GetIsValid()
	{
		return ((CurrentPlayerID != -1) && (SlotID != -1));
	}

	protected override void MessageReset()
	{
		CurrentPlayerID = -1;
		OldPlayerID = -1;
		SlotID = -1;
	}
}
#endregion

#region PlayerLeftMessage
public class PlayerLeftMessage : JSONMessage, IValidatable
{
	public int PlayerID = -1;

	public virtual bool GetIsValid()
	{
		return (PlayerID != -1);
	}

	protected override void MessageReset()
	{
		PlayerID = -1;
	}
}
#endregion

#region AssignPlayerIDAndSlotMessage
public class AssignPlayerIDAndSlotMessage : JSONMessage, IValidatable
{
	public int PlayerID = -1;
	public int SlotID = -1;
	public int UDPPortOffset = -1;

	public string DisplayName = string.Empty;
	public string PSNID = string.Empty;

	public virtual bool GetIsValid()
	{
		// Zero is accepted for all three IDs; only negative values, such as the -1 default, fail.
		// DisplayName and PSNID are not checked.
		return (PlayerID > -1 && SlotID > -1 && UDPPortOffset > -1);
	}

	protected override void MessageReset()
	{
		PlayerID = -1;
		SlotID = -1;
		UDPPortOffset = -1;
		DisplayName = string.Empty;
		PSNID = string.Empty;
	}
}
#endregion

#region DisconnectCommandMessage
public class DisconnectCommandMessage : JSONMessage, IValidatable
{
	public NetworkLibrary.eDisconnectDisplayMessage Msg;

	public virtual bool GetIsValid()
	{
		// Always valid, so any DisconnectCommandMessage that deserialises is acted on.
		return true;
	}
}
#endregion

#region ClientRequestPlayerIDMessage
public class ClientRequestPlayerIDMessage : JSONMessage, IValidatable
{
	public string UID = string.Empty;

	public virtual bool GetIsValid()
	{
		return true;
	}
}
#endregion

#region ClientChatLogMessages
public class ClientSendChatLogMessage : JSONMessage, IValidatable
{
	public string Message;
	public long TickTimestamp;
	public int PlayerId = -1;

	public virtual bool GetIsValid()
	{
		return true;
	}

	protected override void MessageReset()
	{
		PlayerId = -1;
		Message = string.Empty;
		TickTimestamp = 0;
	}
}

public class ClientReceiveChatLogMessage : JSONMessage, IValidatable
{
	public string Message;
	public long TickTimestamp;
	public string PSNID;
	public int PlayerId = -1;
	public string ClientUID = string.Empty;
	public string DisplayName = string.Empty;
	public int SlotID = -1;

	public virtual bool GetIsValid()
	{
		return true;
	}

	protected override void MessageReset()
	{
		PlayerId = -1;
		SlotID = -1;
		Message = string.Empty;
		TickTimestamp = 0;
		PSNID = string.Empty;
		ClientUID = string.Empty;
		DisplayName = string.Empty;
	}
}
#endregion

#region RejoiningClientOwnProfileMessage
public class RejoiningClientOwnProfileMessage : JSONMessage, IValidatable
{
	public string Name = string.Empty;
	public string PortraitGUID = string.Empty;
	public string CardID = string.Empty;
	
	public bool GetIsValid()
	{
		// Name and CardID must each have at least one character; PortraitGUID may stay empty.
		return (Name.Length > 0 && CardID.Length > 0);
	}

	protected override void MessageReset()
	{
		Name = string.Empty;
		PortraitGUID = string.Empty;
		CardID = string.Empty;
	}
}
#endregion

#region ClientGameIDMessage
public class ClientGameIDMessage : JSONMessage, IValidatable
{
	public string GameID = string.Empty;

	public bool GetIsValid()
	{
		return (GameID.Length > 0);
	}
}
#endregion

#region Image Content Transfer Messages
public class ImageContentTransferMessage : JSONMessage, IValidatable
{
	public eContentTransferType TransferType;
	public eContentImageType ImageDataType = eContentImageType.NotSet;
	public int TransferID = -1;

	public bool GetIsValid()
	{
		// Requires the ImageData transfer tag, an ID of zero or more, and an image type other than
		// NotSet.
		return (TransferType == eContentTransferType.ImageData && TransferID > -1 && ImageDataType != eContentImageType.NotSet);
	}

	protected override void MessageReset()
	{
		TransferType = eContentTransferType.NotSet;
		ImageDataType = eContentImageType.NotSet;
		TransferID = -1;
	}
}

public class AcknowledgeContentTransferMessage : JSONMessage, IValidatable
{
	public eContentTransferType TransferType;
	public bool Successful = false;
	public int TransferID = -1;

	public bool GetIsValid()
	{
		// Only the type tag and a non-negative ID are checked, so both successful and failed
		// acknowledgements pass.
		return (TransferType == eContentTransferType.AcknowledgeComplete && TransferID > -1);
	}

	protected override void MessageReset()
	{
		TransferType = eContentTransferType.NotSet;
		TransferID = -1;
		Successful = false;
	}
}

public class DrawingCanvasContentTransferMessage : JSONMessage, IValidatable
{
	public eContentTransferType TransferType;
	public int TransferID = -1;

	public bool GetIsValid()
	{
		// TransferID is not checked; only the DrawingCanvas type tag is required.
		return (TransferType == eContentTransferType.DrawingCanvas);
	}

	protected override void MessageReset()
	{
		TransferType = eContentTransferType.NotSet;
		TransferID = -1;
	}
}

public class CancelContentSendMessage : JSONMessage, IValidatable
{
	public bool GetIsValid()
	{
		return (TransferID > -1);
	}

	public int TransferID = -1;

	protected override void MessageReset()
	{
		TransferID = -1;
	}
}
#endregion

#region ClientCRegisterResources Messages

public class ResourceRequirementsMessage : JSONMessage, IValidatable
{
	public List<ResourceRequirement> Requirements = new List<ResourceRequirement>();

	public bool GetIsValid()
	{
		return true;
	}

	/// <summary>
	/// Rebuilds Requirements from the dictionary. Each list element must be a string-keyed
	/// dictionary with GUID and Rqrmnt entries, and Rqrmnt is parsed from its enum name, so a
	/// missing key or an unknown name throws. The list is cleared first so repeated calls do not
	/// accumulate entries.
	/// </summary>
	public override void Deserialise( Dictionary<string, object> zDictionary )
	{
		Requirements.Clear();
		List<object> list = new List<object>(StateJSONConvertor.GetObject<List<object>>( zDictionary, "Requirements" ));
		foreach( object requirementObj in list )
		{
			Dictionary<string, object> dictionary = (Dictionary<string, object>)requirementObj;
			ResourceRequirement requirement = new ResourceRequirement();
			requirement.GUID = (string)dictionary["GUID"];
			requirement.Rqrmnt = (ResourceRequirements.Requirement)Enum.Parse( typeof( ResourceRequirements.Requirement ), (string)dictionary["Rqrmnt"] );

			Requirements.Add(requirement);
		}
	}
}

public class RequestResourceMessage : JSONMessage, IValidatable
{
	public string ResourceGUID = string.Empty;

	public bool GetIsValid()
	{
		return true;
	}
}

public class ClientImageResourceContentTransferMessage : JSONMessage, IValidatable
{
public enum ImageType {
		Unspecified,
		PlayerDrawing,
		PlayerPortrait,
		DrawingCanvas,
		MimicPhoto,
		QuickDraw,
	}

	public ImageType ImgType;
	public int TransferID = -1;
	public string ImageGUID = string.Empty;

	public bool GetIsValid()
	{
		// Unlike ImageContentTransferMessage, a TransferID of 0 fails here; IDs must be 1 or more,
		// and the GUID must be non-empty.
		return (TransferID > 0 && ImageGUID.Length > 0);
	}
}

public class ImageResourceContentTransferMessage: JSONMessage, IValidatable
{
	public int TransferID = -1;
	public string ImageGUID = string.Empty;
	public bool Acknowledge = true;

	public bool GetIsValid()
	{
		return (TransferID > 0 && ImageGUID.Length > 0);
	}

	/// <summary>
	/// Reads only these three keys; ImageGUID and Acknowledge come from the dictionary rather than
	/// keeping their field defaults.
	/// </summary>
	public override void Deserialise( Dictionary<string, object> zDictionary )
	{
		TransferID = StateJSONConvertor.GetInt( zDictionary, "TransferID" );
		ImageGUID = StateJSONConvertor.GetObject<string>( zDictionary, "ImageGUID" );
		Acknowledge = StateJSONConvertor.GetObject<bool>( zDictionary, "Acknowledge" );
	}
}

public class PortraitThumbnailContentTransferMessage: JSONMessage, IValidatable
{
	public int TransferID = -1;
	public string ClientUID = string.Empty;

	public bool GetIsValid()
	{
		return (TransferID > 0) && (!string.IsNullOrEmpty(ClientUID));
	}

	public override void Deserialise( Dictionary<string, object> zDictionary )
	{
		TransferID = StateJSONConvertor.GetInt( zDictionary, "TransferID" );
		ClientUID = StateJSONConvertor.GetObject<string>( zDictionary, "ClientUID" );
	}
}

public class AllResourcesReceivedMessage: JSONMessage, IValidatable
{
	public List<ResourceRequirement> Requirements = new List<ResourceRequirement>();

	public bool GetIsValid()
	{
		return true;
	}

	public override void Deserialise( Dictionary<string, object> zDictionary )
	{
		Requirements.Clear();
		List<Dictionary<string, object>> list = StateJSONConvertor.GetList<Dictionary<string, object>>( zDictionary, "Requirements" );

		foreach ( Dictionary<string, object> dictionary in list )
		{
			string guid = StateJSONConvertor.GetObject<string>( dictionary, "GUID" );
			ResourceRequirements.Requirement rqrmnt = StateJSONConvertor.GetEnum<ResourceRequirements.Requirement>( dictionary, "Rqrmnt" );

			ResourceRequirement requirement = new ResourceRequirement();
			requirement.GUID = guid;
			requirement.Rqrmnt = rqrmnt;
			Requirements.Add(requirement);
		}
	}

	/// <summary>
	/// Writes the list by hand because each entry needs its own GUID/Rqrmnt dictionary; Rqrmnt is
	/// stored as the enum value, not its name. The TypeString literal matches what
	/// GetType().ToString() gives for this class, which HandleJSON needs in order to find the type
	/// again.
	/// </summary>
	public override Dictionary<string, object> Serialise()
	{
		Dictionary<string, object> dictionary = new Dictionary<string, object>();

		List<object> reqList = new List<object>();
		for ( int i = 0; i < Requirements.Count; i++ )
		{
			Dictionary<string, object> reqDictionary = new Dictionary<string, object>();
			reqDictionary.Add( "GUID", Requirements[i].GUID );
			reqDictionary.Add( "Rqrmnt", Requirements[i].Rqrmnt );

			reqList.Add( reqDictionary );
		}

		dictionary.Add( "Requirements", reqList );
		dictionary.Add( "TypeString", "AllResourcesReceivedMessage" );

		return dictionary;
	}

}

#endregion

#region ClientCPlayerProfile

[System.Serializable]
public class ClientPlayerProfileMessage : JSONMessage, IValidatable
{
	public string playerName;
	public string uppercasePlayerName;
	public string deviceCultureName;
	public string playerCardId;
	public UGCInfo ugcInfo;	
	/// <summary>
	/// Defaults to -1 so a profile whose guest flag was never set fails GetIsValid; any
	/// non-negative value passes.
	/// </summary>
	public int isGuest = -1;
	
	public virtual bool GetIsValid()
	{
		return isGuest >= 0;
	}
	
	/// <summary>
	/// Marked Serializable so JsonUtility writes and reads it as a nested object inside the
	/// profile.
	/// </summary>
	[Serializable]
	public class UGCInfo {
		public int scenarioInt;
		public Scenario.eScenarioType scenario;
		public string challengeID;
		public string creationID;
		public bool set;
	}
}

#endregion

#region Client UGC messages.
public abstract class ClientUGCContentMessage : JSONMessage, IValidatable {

	/// <summary>
	/// Placeholder defaults. Subclasses accept any value, so GetIsValid cannot tell whether these
	/// fields were filled in.
	/// </summary>
	public string challengeId = "invalidChallengeId";
	public string metadata = "invalidMetaData";
	
	public abstract bool GetIsValid();
}

public class ClientImageUGCContentMessage : ClientUGCContentMessage
{
	public string imageId = "invalidImageId";
	public int TransferID = -1;

	public override bool GetIsValid()
	{
		return true; //no guarantee that imageId is set with valid data, so always treat it as valid.
	}
}

public class ClientQuestionUGCContentMessage : ClientUGCContentMessage
{
	public string question = "invalidQuestion";

	public override bool GetIsValid()
	{
		return true; //no guarantee that question is set with valid data, so always treat it as valid.
	}
}
#endregion

#region ClientAudioClipContentTransferMessage

public class ClientAudioClipContentTransferMessage : JSONMessage, IValidatable
{
	public int TransferID = -1;
	public NetworkLibrary.AudioCodec Codec = NetworkLibrary.AudioCodec.NotSet;

	public bool GetIsValid()
	{
		// Needs both a TransferID of 1 or more and a codec other than NotSet.
		return (TransferID > 0 && Codec != NetworkLibrary.AudioCodec.NotSet);
	}

	protected override void MessageReset()
	{
		TransferID = -1;
		Codec = NetworkLibrary.AudioCodec.NotSet;
	}
}

#endregion

#region ClientQuizCommandMessage
public class ClientQuizCommandMessage : JSONMessage, IValidatable
{
	public eAction action = eAction.NotSet;
	public double time = -1.0;

	public virtual bool GetIsValid()
	{
		return (action != eAction.NotSet);
	}

	/// <summary>
	/// Clears the shared fields, then calls DerivedReset so subclasses can clear their own fields
	/// without overriding MessageReset.
	/// </summary>
	protected override void MessageReset() 
	{
		action = eAction.NotSet;
		time = -1.0;

		DerivedReset();
	}

    protected virtual void DerivedReset()
    {
    }

    /// <summary>
    /// Reads only action and time; subclasses with more fields call this through base.Deserialise
    /// and read the rest themselves.
    /// </summary>
    public override void Deserialise(Dictionary<string, object> zDictionary)
	{
		action = StateJSONConvertor.GetEnum<eAction>(zDictionary, "action");
		time = StateJSONConvertor.GetDouble(zDictionary, "time");
	}

	/// <summary>
	/// Each TryHandle compares messageType for exact equality, so at most one branch can match, and
	/// every later branch is skipped once handled is true. For example, with messageType
	/// typeof(ClientTextEntryCommandMessage), the first two calls return false. The third
	/// deserialises, validates and invokes zFunc with the same timestamp, and the rest are skipped.
	/// A matching type whose message fails validation leaves handled false, so the method returns
	/// false.
	/// </summary>
	public static bool HandleAllMessageTypes(Type messageType, string json, double timestamp, Action<ClientQuizCommandMessage, double> zFunc)
	{
		bool handled = false;

		if (!handled)
		{
			// Received a holding screen command that is within a Quick Draw scenario so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientQuickDrawHoldingScreenCommandMessage>(messageType, json, (command) =>
			{
				zFunc((ClientQuizCommandMessage)command, timestamp);
			});
		}

		if( !handled )
		{
			// Received a holding screen command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientHoldingScreenCommandMessage>( messageType, json, ( command ) =>
			{
				zFunc( (ClientQuizCommandMessage)command, timestamp );
			} );
		}

		if( !handled )
		{
			// Received a text entry command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientTextEntryCommandMessage>( messageType, json, ( command ) =>
			{
				zFunc( (ClientQuizCommandMessage)command, timestamp );
			} );
		}

		if (!handled)
		{
			// Received a scenario transition command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientScenarioTransitionCommandMessage>(messageType, json, (command) =>
			{
				zFunc((ClientQuizCommandMessage)command, timestamp);
			});
		}

		if( !handled )
		{
			// Received an answer command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientAnswerCommandMessage>( messageType, json, ( answerCommand ) =>
			{
				zFunc(answerCommand, timestamp);
			} );
		}

		if( !handled )
		{
			// Received a start drawing command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientStartDrawingCommandMessage>( messageType, json, ( answerCommand ) =>
			{
				zFunc(answerCommand, timestamp);
			} );
		}
			
		if ( !handled )
		{
			// Received an end of game message so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientEndOfGameMessage>( messageType, json, ( command ) =>
			{
				zFunc(( ClientQuizCommandMessage )command, timestamp);
			} );
		}

		if( !handled )
		{
			// Received a joker command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientJokerCommandMessage>( messageType, json, ( command ) => 
			{
				zFunc(( ClientQuizCommandMessage )command, timestamp);
			} );
		}
			
		if ( !handled )
			{
			// Received an activity command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientActivityCommandMessage>( messageType, json, ( command ) =>
			{
				zFunc((ClientQuizCommandMessage)command, timestamp);
			} );
		}

		if ( !handled )
		{
			// Received a message collection command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientMessageCollectionCommandMessage>( messageType, json, ( command ) =>
			{
				zFunc((ClientQuizCommandMessage)command, timestamp);
			} );
		}

		if (!handled)
		{
			// Received a mimic this command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientMimicThisCommandMessage>(messageType, json, (command) =>
			{
				zFunc((ClientQuizCommandMessage)command, timestamp);
			});
		}

		if( !handled )
		{
			// Received a Quick Draw take photo command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientQuickDrawTakePhotoCommandMessage>( messageType, json, ( command ) =>
			{
				zFunc((ClientQuizCommandMessage)command, timestamp);
			} );
		}

		if( !handled )
		{
			// Received a Top Drawer take photo command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientTopDrawerTakePhotoCommandMessage>( messageType, json, ( command ) =>
			{
				zFunc((ClientQuizCommandMessage)command, timestamp);
			} );
		}

		if( !handled )
		{
			// Received a selected UGC request so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientSelectedUGCRequestMessage>( messageType, json, ( command ) =>
			{
				zFunc((ClientQuizCommandMessage)command, timestamp);
			} );
		}

		// Checked last, this branch only catches messages whose type is exactly
		// ClientQuizCommandMessage, not any subclass.
		if ( !handled )
		{
			// Received a generic quiz command so deserialise it from Json
			handled = JSONReceive.TryHandle<ClientQuizCommandMessage>( messageType, json, (command) =>
			{
				zFunc( command, timestamp );
			} );
		}
		return handled;
	}
}
#endregion

#region ClientQuickDrawHoldingScreenCommandMessage
public class ClientQuickDrawHoldingScreenCommandMessage : ClientHoldingScreenCommandMessage
{
	public string ImageGUID;
	public string Heading;
	public string Description;
	public int NumberOfDrawingsRemaining;
	public string PlayerName;

	/// <summary>
	/// Runs the base deserialiser first, then reads the Quick Draw fields from the same dictionary.
	/// </summary>
	public override void Deserialise( Dictionary<string, object> zDictionary )
	{
		base.Deserialise( zDictionary );

		ImageGUID = StateJSONConvertor.GetObject<string>( zDictionary, "ImageGUID" );
		Heading = StateJSONConvertor.GetObject<string>( zDictionary, "Heading" );
		Description = StateJSONConvertor.GetObject<string>( zDictionary, "Description" );
		NumberOfDrawingsRemaining = StateJSONConvertor.GetInt( zDictionary, "NumberOfDrawingsRemaining" );
		PlayerName = StateJSONConvertor.GetObject<string>( zDictionary, "PlayerName" );
	}

	/// <summary>
	/// Does not call the base validation. It accepts only a HoldingScreen action whose
	/// HoldingScreenType is QUICK_DRAW, so a holding screen command of another kind sent as this
	/// type is rejected.
	/// </summary>
	public override bool GetIsValid()
	{
		if( action != NetworkLibrary.eAction.HoldingScreen ) return false;

		if( HoldingScreenType != NetworkLibrary.eHoldingScreenType.QUICK_DRAW ) return false;

		return true;
	}
}

#endregion

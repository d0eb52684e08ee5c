/*
 * Base for message senders. SendMessage creates a new message of the requested type, lets the
 * caller fill it in, and hands it to the subclass's Send. SerializeMessage does the same but
 * returns the UTF-8 JSON bytes instead of sending them.
 */
using UnityEngine;
using System;
using Fabric;
using Fabric.SocialTV.QuestionLibrary;

public abstract class JSONSend 
{
	/// <summary>
	/// Subclasses supply the transport; the second overload also receives the image type of an
	/// image transfer.
	/// </summary>
	protected abstract void Send( object obj );
	protected abstract void Send( object obj, eContentImageType zContentImageType );

	protected byte[] Serialize( object obj )
	{
		string jsonString = JsonSerialize(obj);
		byte[] message = System.Text.Encoding.UTF8.GetBytes( jsonString );

		return message;
	}

	protected byte[] Serialize( object obj, eContentImageType zContentImageType )
	{
		string jsonString = JsonSerialize(obj);
		byte[] message = System.Text.Encoding.UTF8.GetBytes( jsonString );

		return message;
	}

	protected string JsonSerialize( object obj )
	{
		string jsonString = JSONConvertor.SerialiseObject(obj);
		return jsonString;
	}

	/// <summary>
	/// The prepare action runs before the type check, so the ImageDataType it sets is the one
	/// passed on. ImageContentTransferMessage goes to the image-type overload; every other message
	/// uses the plain one.
	/// </summary>
	public void SendMessage<T>( Action<T> prepareAction ) where T : JSONMessage, new()
	{
		T message = new T();

		prepareAction.Invoke(message);

		if( message is ImageContentTransferMessage )
		{
			ImageContentTransferMessage imageMessage = message as ImageContentTransferMessage;
			Send(message, imageMessage.ImageDataType );
		}
		else
		{
			Send(message);
		}
	}

	public byte[] SerializeMessage<T>( Action<T> prepareAction ) where T : JSONMessage, new()
	{
		T message = new T();

		prepareAction.Invoke(message);

		if( message is ImageContentTransferMessage )
		{
			ImageContentTransferMessage imageMessage = message as ImageContentTransferMessage;
			return Serialize(message, imageMessage.ImageDataType );
		}
		else
		{
			return Serialize(message);
		}
	}
}

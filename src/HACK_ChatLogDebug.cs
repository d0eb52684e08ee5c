/*
 * Gives static access to a list of debug player portraits, set in the inspector on the singleton
 * and picked by index through ListUtil.GetFromArrayWrap; ChatLogState uses it as its portrait
 * fallback.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChatLogDebug : SingletonMonoBehaviour<ChatLogDebug>
{
	public List <Texture2D> debugPlayerPortraits;

	public static Texture2D GetPlayerPortrait(int index)
	{
		return ListUtil.GetFromArrayWrap( SingletonMonoBehaviour<ChatLogDebug>.Instance.debugPlayerPortraits, index );
	}
}

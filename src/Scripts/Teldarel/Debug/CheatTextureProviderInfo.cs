/*
 * Registers a cheat that builds a text listing the debug texture provider's texture count, then
 * one line per entry with its TextureId and holder type.
 */
using UnityEngine;
using System.Collections.Generic;

public class CheatTextureProviderInfo : MonoBehaviour
{
	void Start () 
	{
		StaticCheatObject.RegisterForCheat( "Teldarel/DebugTextureInfo", ShowInfo );
	}

	private void ShowInfo()
	{
		Dictionary<string, TextureHolder> dict = SingletonMonoBehaviour<DebugTextureProvider>.Instance.Dictionary;
		int count = dict.Keys.Count;
		string outString = "Textures: " + count;
		foreach ( string key in dict.Keys )
		{
			outString = outString + "\n" + dict[ key ].TextureId + " as " + dict[ key ].GetType().ToString();
		}
	}
}

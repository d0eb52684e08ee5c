/*
 * Records every texture passed to RegisterTexture or DeregisterTexture in two lists on the
 * singleton instance, which must exist before either static method is called. A cheat bound to the
 * 5 key empties both lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugTextureTracking : SingletonMonoBehaviour<DebugTextureTracking> {
	private List<Texture> registeredTextures = new List<Texture>();
	private List<Texture> deregisteredTextures = new List<Texture>();

	private void Start() {
		StaticCheatObject.RegisterForCheat( "FlushTextures", FlushTextures, KeyCode.Alpha5 );
	}

	public static void RegisterTexture( Texture tex ) {
		SingletonMonoBehaviour<DebugTextureTracking>.Instance.registeredTextures.Add( tex );
	}

	public static void DeregisterTexture( Texture tex ) {
		SingletonMonoBehaviour<DebugTextureTracking>.Instance.deregisteredTextures.Add( tex );
	}

	void FlushTextures() {
		registeredTextures.Clear();
		deregisteredTextures.Clear();
	}

}

/*
 * Registers a cheat that flips a static flag. It also draws diagnostics with immediate-mode GUI
 * layout: a webcam texture with its sizes, rotation and mirroring, and a UI texture's UV rect.
 */
using System;

using UnityEngine;


public class DebugWebCamGUI : MonoBehaviour
{
	public static bool guiEnabled = false;
	
	
	[SerializeField]
	private UITexture uiTexture;
	
	
	private static Action ks;
	
	
	private void Awake()
	{
		// Every instance registers in its own Awake. Toggle is static, so each registration flips
		// the same shared flag.
		StaticCheatObject.RegisterForCheat("Camera/Toggle Debug WebCam GUI", Toggle, KeyCode.None);
	}
	
	private static void Toggle()
	{
		guiEnabled = !guiEnabled;
	}
	
	// Shows raw feed from WebCamTexture
	private void DisplayRawFeed(WebCamTexture zWebCamTexture)
	{
		if(zWebCamTexture!=null)
		{	
			// Both dimensions use Screen.width, so the preview is a square a third of the screen
			// width wide.
			GUILayout.Label(zWebCamTexture, GUILayout.Width(Screen.width * 0.33f), GUILayout.Height(Screen.width * 0.33f));
			GUILayout.Label(new Vector2(zWebCamTexture.width, zWebCamTexture.height).ToString());
			GUILayout.Label("Hacked Dimensions: " + new Vector2(zWebCamTexture.GetHackedWidth(), zWebCamTexture.GetHackedHeight()));
		}
	}
	
	private void DisplayDiagnosticInformation(WebCamTexture zWebCamTexture)
	{
		if(zWebCamTexture!=null)
		{
			GUILayout.Label("Rotation: " + zWebCamTexture.videoRotationAngle);
			GUILayout.Label("VerticalMirror: " + zWebCamTexture.videoVerticallyMirrored);
		}
	}
	
	private void DisplayDiagnosticInformation(UITexture zUITexture)
	{
		if(zUITexture!=null)
		{
			GUILayout.Label("UITex UVs: " + zUITexture.uvRect);
		}
	}
}

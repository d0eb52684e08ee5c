/*
 * Registers sound test cheats, each of which sends a request through the scene's
 * EventProcessorSystem. There is one play cheat per event passed to RegisterSoundCheat, a mute
 * toggle, and start and stop cheats for the held start-button sound.
 */
using UnityEngine;

public class CheatSound : MonoBehaviour 
{
	private bool isMute = false;

	void Start () 
	{
		RegisterSoundCheat( SoundEvent.eSoundEvent.DRAW_BRUSH );
		
		StaticCheatObject.RegisterBooleanToggleCheat( "Sound/MUTE", SetMute, GetMute );
		StaticCheatObject.RegisterForCheat( "Sound/FadeIn", PlayFadeInSound );
		StaticCheatObject.RegisterForCheat( "Sound/FadOut", PlayFadeOutSound );
	}

	private void RegisterSoundCheat( SoundEvent.eSoundEvent zSound )
	{
		// The path comes from the enum name, so DRAW_BRUSH registers as Sound/DRAW_BRUSH. The
		// event is handed back to PlaySound when the cheat is chosen.
		StaticCheatObject.RegisterForCheat<SoundEvent.eSoundEvent>( "Sound/" + zSound.ToString(), PlaySound, zSound );
	}

	private void PlaySound( SoundEvent.eSoundEvent zSound )
	{
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		system.ProcessRequest( new SoundPlayRequest( zSound, 0.0f, 0.0f ) );
	}

	private void PlayFadeInSound()
	{
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		// Differs from PlaySound only in the event and in passing 0.5 instead of 0 as the second
		// value.
		system.ProcessRequest( new SoundPlayRequest( SoundEvent.eSoundEvent.START_BUTTON_HELD, 0.5f, 0.0f ) );
	}

	private void PlayFadeOutSound()
	{
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		system.ProcessRequest( new SoundStopRequest( SoundEvent.eSoundEvent.START_BUTTON_HELD, 0.5f ) );
	}

	private void ReloadSound()
	{
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		system.ProcessRequest( new SoundReloadStreamAudioRequest() );
	}

	private void SetMute( bool zValue )
	{
		// The local copy is what the toggle reads back through GetMute.
		isMute = zValue;
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		system.ProcessRequest( new SoundSetMuteRequest( isMute ) );
	}

	//Used for initialization of checkbox in cheat menu.
	public bool GetMute()
	{
		return isMute;
	}
}

// Debug class to automatically save drawing image
using UnityEngine;

public class DebugDrawingTextureUtility : MonoBehaviour 
{
	private static DebugDrawingTextureUtility instance;
	public enum eState
	{
		IDLE,
		WAIT_FOR_SAVE,
		SAVING,
	};

	/// <summary>
	/// Save moves the state from IDLE to WAIT_FOR_SAVE, UpdateWaitForSave counts saveTimer down to
	/// SAVING, and UpdateSaving writes the foreground texture in the next frame and returns to
	/// IDLE.
	/// </summary>
	eState state = eState.IDLE;

	[SerializeField] float saveDelay = 0.0f;
	float saveTimer = 0.0f;

	void Awake()
	{
		instance = this;
	}

	void Update()
	{
		switch (state)
		{
		case eState.IDLE:
			UpdateIdle();
			break;
		case eState.SAVING:
			UpdateSaving();
			break;
		case eState.WAIT_FOR_SAVE:
			UpdateWaitForSave();
			break;
		}
	}

	/// <summary>
	/// Calls made during a party game, or while a save is already waiting or running, are dropped,
	/// not queued; instance must already be set by Awake.
	/// </summary>
	public static void Save()
	{
		if(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
		{
			return;
		}

		if(instance.state == eState.IDLE)
			instance.state = eState.WAIT_FOR_SAVE;
	}
	/// <summary>
	/// Delay is the only place saveTimer is refilled. Without it the timer stays at or below zero,
	/// so a Save starts writing after one frame.
	/// </summary>
	public static void Delay()
	{
		instance.saveTimer = instance.saveDelay;
	}

	void UpdateIdle()
	{

	}

	void UpdateSaving()
	{
		string fgTexId = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingForegroundImage.TextureId;

		Texture2D tex = SingletonMonoBehaviour<DrawQuadColourSetter>.Instance.GetForegroundTex();

		SingletonMonoBehaviour<DebugTextureProvider>.Instance.SaveRawImage(fgTexId, tex);

		state = eState.IDLE;

	}

	void UpdateWaitForSave()
	{
		saveTimer -= Time.deltaTime;
		// The test is strictly less than zero, so a timer at exactly 0 still waits one frame's
		// deltaTime.
		if(saveTimer < 0.0f)
		{
			state = eState.SAVING;
		}
	}
	
}

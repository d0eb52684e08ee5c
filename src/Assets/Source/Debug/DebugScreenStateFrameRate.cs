/*
 * Sets Application.targetFrameRate from the current GUI screen and from input. While a mouse
 * button is held or a touch is down, and in the frame the screen type changes, the rate is
 * highFrameRate. Once input stops, that rate is kept for a rebound time and then drops to the
 * screen's own rate. The per-screen rate and rebound come from list, falling back to
 * basicFrameRate and frameRateRebound. Slider cheats, bounded by minFrameRate and maxFrameRate,
 * can change the high and basic rates at runtime.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DebugScreenStateFrameRate : MonoBehaviour
{
	[SerializeField]
	private int maxFrameRate;
	
	[SerializeField]
	private int minFrameRate;

	private int highFrameRate = 60;
	private int basicFrameRate = 30;

	/// <summary>
	/// If input has occured, this is how long to keep output frame rate for.
	/// </summary>
	[SerializeField]
	private float frameRateRebound = 1.0f;

	private float timer;

	[Serializable]
	public class StateRate
	{
		public eGuiScreenType screenType;
		public int frameRate;
		public float inputRebound;
	}

	[SerializeField]
	private List<StateRate> list;

	private eGuiScreenType prevType;

	void Start()
	{
		// With vSyncCount at 0, Unity applies targetFrameRate instead of syncing to the display.
		QualitySettings.vSyncCount = 0;
		timer = frameRateRebound;

		StaticCheatObject.RegisterFloatSliderCheat("Debug/FrameRate/HighFrameRate", minFrameRate, maxFrameRate, SetHighFrameRate, GetHighFrameRate);
		StaticCheatObject.RegisterFloatSliderCheat("Debug/FrameRate/BasicFrameRate", minFrameRate, maxFrameRate, SetBasicFrameRate, GetBasicFrameRate);
	}

	private void SetHighFrameRate(float zValue)
	{
		highFrameRate = Mathf.RoundToInt( zValue );
	}
	private float GetHighFrameRate()
	{
		return highFrameRate;
	}

	private void SetBasicFrameRate(float zValue)
	{
		basicFrameRate = Mathf.RoundToInt( zValue );
	}
	private float GetBasicFrameRate()
	{
		return basicFrameRate;
	}

	void Update()
	{
		if(SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen == null)
		{
			return;
		}
		eGuiScreenType type = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;

		int rate = basicFrameRate;
		float reboundTime = frameRateRebound;
		// There is no break, so if several entries share a screen type, the last one wins.
		foreach(StateRate item in list)
		{
			if(item.screenType == type)
			{
				rate = item.frameRate;
				reboundTime = item.inputRebound;
			}
		}

		bool inputActive = CheckForActiveInputs();


		// prevType starts at the enum's default value, so the first screen counts as a change
		// unless it is that value.
		if(type != prevType)
		{
			inputActive = true;
		}
		prevType = type;


		if(inputActive)
		{
			EnsureTargetFramerateSet( highFrameRate );
			timer = reboundTime;
		}
		else
		{
			// The timer is refilled on every active frame. With a 1.0 rebound at 60 fps, about 60
			// idle frames pass before the rate drops.
			if(timer > 0.0f)
			{
				timer -= Time.deltaTime;
			}
			else
			{
				EnsureTargetFramerateSet( rate );
			}
		}
	}

	private bool CheckForActiveInputs()
	{
		// Only held mouse buttons 0 and 1 and touches count; keyboard input does not.
		if(Input.GetMouseButton(0) || Input.GetMouseButton(1) )
		{
			return true;
		}

		if(Input.touchCount > 0)
		{
			return true;
		}

		return false;
	}

	private void EnsureTargetFramerateSet( int zFramerate )
	{
		Application.targetFrameRate = zFramerate;
	}
}

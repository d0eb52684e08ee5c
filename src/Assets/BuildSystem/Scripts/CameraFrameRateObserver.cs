/*
 * Measures the live webcam frame rate from the interval between CameraDidUpdateThisFrame callbacks
 * and exposes it through a debug float slider. It also holds a serialized table that maps screen
 * situations to frame-rate levels. DetermineConfig resolves the current screen to a situation and
 * looks up its entry. GetFrameRate(eCameraFrameRate) converts a level into a frames-per-second
 * value taken from the inspector fields.
 */
using UnityEngine;
using System.Collections.Generic;

public class CameraFrameRateObserver : MonoBehaviour {

	public enum eCameraFrameRate {
		NONE,
		NORMAL,
		REDUCED,
		HALF,
		VERY_LOW,
	};

	public enum eCameraSituation {
		NONE,
		TAKE_PHOTO_MAIN_FEED,
		TAKE_PHOTO_NOT_MAIN_FEED,
		MIMIC_THIS_MAIN_FEED,
		MIMIC_THIS_NOT_MAIN_FEED,
		QUICK_DRAW_MAIN_FEED,
		QUICK_DRAW_NOT_MAIN_FEED,
		HOLDING_SCREEN_ETC,
		SOMETHING_ELSE,
        PASS_PLAY_MAIN_FEED
	};

	[System.Serializable]
	public class CameraFrameRateConfig {
		public eCameraSituation situation;
		public eCameraFrameRate frameRate;
	}

    /// <summary>
    /// Holds the last situation resolved by DetermineConfig.
    /// </summary>
    [SerializeField]
	private eCameraSituation currentMeasuredSituation;
    /// <summary>
    /// The latest measured rate in frames per second, written by CameraDidUpdate and read by the
    /// slider getter.
    /// </summary>
    [SerializeField]
	private float currentMeasuresCameraFrameRate;

    [SerializeField]
    private int standardCameraFps = 30;
    [SerializeField]
    private int reducedCameraFps = 24;
    [SerializeField]
    private int halfCameraFps = 15;
    [SerializeField]
    private int veryLowCameraFps = 10;

    /// <summary>
    /// Lookups use List.Find, so if two entries share a situation, only the first one is used.
    /// </summary>
    [SerializeField]
    private List<CameraFrameRateConfig> configs = new List<CameraFrameRateConfig>();

    /// <summary>
    /// The DateTime tick count of the previous camera update. It stays zero until the first
    /// callback.
    /// </summary>
    private long lastEventTick;

	private void Start() {

        SingletonMonoBehaviour<UnityWebCamManager>.Instance.CameraDidUpdateThisFrame.RegisterListener(CameraDidUpdate);
		// The slider spans 0 to 30 and reads the measured rate through GetFrameRate().
		StaticCheatObject.RegisterFloatSliderCheat(
            "Debug/Camera/FrameRate",
            0,
            30,
            SetFrameRate,
            GetFrameRate);
    }
	
	private void SetFrameRate(float zValue) {
	}

	private float GetFrameRate() {
		return currentMeasuresCameraFrameRate;
	}

	private void Update() {

		CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;
		if (!cameraState.CameraIsOn) {
            return;
		}
    }

    private void CameraDidUpdate()
    {
        // DateTime ticks are 100 ns long, hence the divisor of 10,000,000 below. For example, a
        // gap of 333,333 ticks is 0.0333 s, which gives about 30 fps.
        long nowTick = System.DateTime.Now.Ticks;

        long frameTickDiff = nowTick - lastEventTick;
        // On the first callback lastEventTick is still zero, so the gap is the whole current tick
        // count and the computed rate comes out near zero.
        lastEventTick = nowTick;
        if (frameTickDiff > float.MaxValue)
        {
            return;
        }

        float divisor = 10000000.0f;
        float currentFrameTimeInSeconds = frameTickDiff / divisor;

        currentMeasuresCameraFrameRate = 1.0f / currentFrameTimeInSeconds;
    }

	/// <summary>
	/// Returns null when there is no current screen, when the screen type is not listed, or when
	/// configs has no entry for the resolved situation.
	/// </summary>
	private CameraFrameRateConfig DetermineConfig() {

		CameraFrameRateConfig result = null;
		GuiScreenState currentScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen;

		if (currentScreenState == null) {
			return result;
		}

		switch (currentScreenState.ScreenType) {
			case eGuiScreenType.TAKE_PHOTO:
				TakePhotoScreenState takePhotoState = currentScreenState as TakePhotoScreenState;
				if (takePhotoState.MainAreaMode == eTakePhotoScreenMainAreaMode.SHOWING_MAIN_FEED) {
					currentMeasuredSituation = eCameraSituation.TAKE_PHOTO_MAIN_FEED;
					// The lambda reads the field assigned just above, so it matches the situation
					// chosen in this branch.
					return configs.Find(p => p.situation == currentMeasuredSituation);
				} else {
					currentMeasuredSituation = eCameraSituation.TAKE_PHOTO_NOT_MAIN_FEED;
					return configs.Find(p => p.situation == currentMeasuredSituation);
                }
			case eGuiScreenType.MIMIC_PHOTO:
                currentMeasuredSituation = eCameraSituation.MIMIC_THIS_MAIN_FEED;
                return configs.Find(p => p.situation == currentMeasuredSituation);
            case eGuiScreenType.QUICK_DRAW_PHOTO:
                currentMeasuredSituation = eCameraSituation.QUICK_DRAW_MAIN_FEED;
                return configs.Find(p => p.situation == currentMeasuredSituation);
            case eGuiScreenType.PASS_PLAY_TAKE_PHOTO:
                currentMeasuredSituation = eCameraSituation.PASS_PLAY_MAIN_FEED;
                return configs.Find(p => p.situation == currentMeasuredSituation);
            case eGuiScreenType.GENERAL_HOLDING:
			case eGuiScreenType.OTHER_PHOTO_HOLDING:
			case eGuiScreenType.OTHER_UGC_HOLDING:
			case eGuiScreenType.LOOK_AT_TV_HOLDING:
			case eGuiScreenType.QUICK_DRAW_HOLDING:
					currentMeasuredSituation = eCameraSituation.HOLDING_SCREEN_ETC;
					return configs.Find(p => p.situation == currentMeasuredSituation);
			}

		return result;
	}

	/// <summary>
	/// NONE and any unlisted value log an error and fall back to standardCameraFps, so every path
	/// returns one of the configured rates.
	/// </summary>
	private int GetFrameRate(eCameraFrameRate zFrameRate) {
		switch (zFrameRate) {
			case eCameraFrameRate.NONE:
			default:
                Debug.LogError("Camera frame rate: " + zFrameRate + " is a bogus value, something has not been initialised properly");
                return standardCameraFps;
            case eCameraFrameRate.NORMAL:
				return standardCameraFps;
			case eCameraFrameRate.REDUCED:
							return reducedCameraFps;
						case eCameraFrameRate.HALF:
							return halfCameraFps;
						case eCameraFrameRate.VERY_LOW:
							return veryLowCameraFps;
					}
	}
}

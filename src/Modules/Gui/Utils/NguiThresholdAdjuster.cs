/*
 * Each frame, sets the touch drag threshold on this GameObject's UICamera. It uses the
 * intro-slides value while the INTRO_SLIDES overlay is open, and otherwise the default, which is
 * 40 unless changed in the inspector.
 */
using UnityEngine;

public class NguiThresholdAdjuster : MonoBehaviour
{
	[SerializeField]
	private float defaultDragThreshold = 40f;

	[SerializeField]
	private float introSlidesDragThreshold;

	private UICamera nguiCamera;

	private void Awake()
	{
		nguiCamera = GetComponent<UICamera>();
	}

	private void Update()
	{
		if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(eGuiOverlayType.INTRO_SLIDES))
		{
			nguiCamera.touchDragThreshold = introSlidesDragThreshold;
			return;
		}
		nguiCamera.touchDragThreshold = defaultDragThreshold;
	}
}

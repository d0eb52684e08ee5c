/*
 * Forwards first-refresh setup and each refresh's new-capture flag to the photo flash effect.
 */
using UnityEngine;

public class SmallCameraOverlayFeedView : MonoBehaviour {

	[SerializeField]
	private PhotoFlashEffect flash;
	#region Public Methods
	public void BeforeFirstRefresh() {
		flash.BeforeFirstRefresh();
	}

	public void RefreshView(bool zNewCaptureOccurred) {
		flash.RefreshView(zNewCaptureOccurred);
	}
	#endregion
}

/*
 * Each frame it pushes the camera state to UnityWebCamManager, covering on or off and facing
 * direction. It then refreshes the child material view and the assigned main display view with the
 * current effect. Awake locates the child material view before Update uses it.
 */
using UnityEngine;

public class CameraFeedView : MonoBehaviour
{
    private CameraFeedMaterialView materialView;
    [SerializeField]
    private CameraFeedDisplayView mainFeedDisplayView;

	protected virtual void Awake()
    {
        this.EnsureChildFound(ref materialView);
    }

    protected virtual void Update()
    {
        CameraState cameraState = SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState;

        SingletonMonoBehaviour<UnityWebCamManager>.Instance.SetWebCamEnabled(cameraState.CameraIsOn);
        SingletonMonoBehaviour<UnityWebCamManager>.Instance.SetFacingDirection(cameraState.CurrentCameraDirection);

        materialView.RefreshView(cameraState.CameraIsOn, cameraState.CurrentCameraDirection);

        mainFeedDisplayView.RefreshView(cameraState.CurrentCameraEffect);
    }
}

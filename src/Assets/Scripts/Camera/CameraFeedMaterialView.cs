/*
 * Keeps the camera-feed materials in step with the webcam. It blanks every material when the
 * camera is disabled, the webcam can't be used, no webcam exists for the direction, or the texture
 * isn't playing. Otherwise it points the materials at the live WebCamTexture and applies the
 * orientation correction.
 */
using UnityEngine;

public class CameraFeedMaterialView : MonoBehaviour
{
	public void RefreshView(bool zCameraEnabled, eCameraFacingDirection zCurrentCameraDirection)
	{
		if(!zCameraEnabled ||
			!SingletonMonoBehaviour<UnityWebCamManager>.Instance.CanUseWebcam() ||
			!SingletonMonoBehaviour<UnityWebCamManager>.Instance.DoesWebcamExist(zCurrentCameraDirection))
		{
			SingletonMonoBehaviour<CameraFeedMaterialManager>.Instance.EnsureAllMaterialsBlanked();
		}
		else
		{
			// The texture is looked up by the direction held in app state, while the existence
			// check and the corrections use the zCurrentCameraDirection parameter.
			WebCamTexture cameraFeedTexture = SingletonMonoBehaviour<UnityWebCamManager>.Instance.GetWebCamTexture(SingletonMonoBehaviour<StateManager>.Instance.AppState.CameraState.CurrentCameraDirection);

			if(cameraFeedTexture != null && cameraFeedTexture.isPlaying)
			{
				SingletonMonoBehaviour<CameraFeedMaterialManager>.Instance.EnsureAllMaterialTexturesMatchCamera(cameraFeedTexture, zCurrentCameraDirection);

				// Only the front-facing camera is treated as a vertically flipped source; every
				// other direction passes false.
				bool webcamSourceVerticallyFlipped = zCurrentCameraDirection == eCameraFacingDirection.FRONT_FACING;

				SingletonMonoBehaviour<CameraFeedMaterialManager>.Instance.ApplyCorrectionToAllMaterials(
					cameraFeedTexture,
					webcamSourceVerticallyFlipped);
			}
			else
			{
				SingletonMonoBehaviour<CameraFeedMaterialManager>.Instance.EnsureAllMaterialsBlanked();
			}
		}
	}
}

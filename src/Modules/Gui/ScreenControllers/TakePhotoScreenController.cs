/*
 * Turns take-photo screen UI actions into writes on the current screen's writable state. Each
 * method fetches that state fresh from the StateManager singleton and sets one or two fields, so
 * every call acts on whichever screen is current at that moment. Only ChangeCaptureArea checks
 * that the state was found. It also couples the capture area to the image-edit flag.
 */
using UnityEngine;

public class TakePhotoScreenController : GuiScreenController
{
	public void ChangeCaptureArea(eTakePhotoScreenCaptureAreaMode zNewMode)
	{
		IWritableTakePhotoScreenState writableTakePhotoScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableTakePhotoScreenState>();
		Dbg.Assert(writableTakePhotoScreenState != null);
		// Leaving image-edit mode is tied to the capture area. A change to any mode other than
		// DRAWING_CONFIRMATION clears IsImageEditActive before the mode is set. Switching into
		// DRAWING_CONFIRMATION keeps an active edit, while switching anywhere else ends it.
		if (zNewMode != eTakePhotoScreenCaptureAreaMode.DRAWING_CONFIRMATION)
		{
			writableTakePhotoScreenState.IsImageEditActive = false;
		}
		writableTakePhotoScreenState.CaptureAreaMode = zNewMode;
	}

	public void ChangeMainArea(eTakePhotoScreenMainAreaMode zNewMode)
	{
		IWritableTakePhotoScreenState writableCurrentScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableTakePhotoScreenState>();
		writableCurrentScreenState.MainAreaMode = zNewMode;
	}

	public void StartEditingImage()
	{
		// This sets the flag without checking CaptureAreaMode. The next ChangeCaptureArea to a
		// mode other than DRAWING_CONFIRMATION turns it back off.
		IWritableTakePhotoScreenState writableCurrentScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableTakePhotoScreenState>();
		writableCurrentScreenState.IsImageEditActive = true;
	}

	public void StopEditingImage()
	{
		IWritableTakePhotoScreenState writableCurrentScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableTakePhotoScreenState>();
		writableCurrentScreenState.IsImageEditActive = false;
	}

	public void SetProposedCropRect(Rect zUVRect)
	{
		IWritableTakePhotoScreenState writableCurrentScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableTakePhotoScreenState>();
		writableCurrentScreenState.ProposedCropUVRect = zUVRect;
	}
}

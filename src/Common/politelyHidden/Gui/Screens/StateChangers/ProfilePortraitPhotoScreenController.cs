/*
 * Sets the mode of the current profile portrait photo screen by casting the current screen to its
 * writable interface.
 */
using UnityEngine;

public class ProfilePortraitPhotoScreenController : GuiScreenController
{
	public void SetScreenMode(ProfilePortraitPhotoScreenState.eMode zMode)
	{
		var writableScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as IWritableProfilePortraitPhotoScreenState;
		writableScreenState.Mode = zMode;
	}
}

/*
 * Sets the polaroid texture ID on the current quick draw photo screen's state, fetched as its
 * writable interface on each call.
 */
using System;
using UnityEngine;

public class QuickDrawPhotoScreenController : GuiScreenController
{
	public void SetPolaroidTextureId(String zPolaroidTextureId)
	{
		IWritableQuickDrawPhotoScreenState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableQuickDrawPhotoScreenState>();
		Dbg.Assert(writableState != null);
		writableState.PolaroidTextureId = zPolaroidTextureId;
	}
}

/*
 * Sets the polaroid texture ID on the current mimic photo screen's state, fetched afresh as its
 * writable interface on each call.
 */
using System;
using UnityEngine;

public class MimicThisPhotoScreenController : GuiScreenController
{
	public void SetPolaroidTextureId(String zPolaroidTextureId)
	{
		IWritableMimicPhotoScreenState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.GetWritableCurrentScreenState<IWritableMimicPhotoScreenState>();
		Dbg.Assert(writableState != null);
		writableState.PolaroidTextureId = zPolaroidTextureId;
	}
}

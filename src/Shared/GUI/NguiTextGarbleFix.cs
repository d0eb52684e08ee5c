using UnityEngine;

/// <summary>
/// Fixes a bug in NGUI whereby text may become garbled/scrambled when the font texture is rebuilt, as a result
/// of new glyphs needing to be added
/// </summary>
public static class NguiTextGarbleFix
{
    #region MEMBERS
    private static int frameCountOfLastFrameExtraLateUpdateTriggered; 
    #endregion

	private static void EnsureRegisteredFontRebuildEvent()
	{
		if (!registeredFontRebuildEvent)
		{
			// Subscribes once, lazily, on the first panel LateUpdate.
			Font.textureRebuilt += OnFontTextureRebuilt;
			registeredFontRebuildEvent = true;
		}
	}

	public static void NotifyOfUIPanelLateUpdateBegin()
    {
		EnsureRegisteredFontRebuildEvent();
		// Reset at the start, so only rebuilds during this panel's LateUpdate count.
		fontTextureRebuildDetected = false;
	}

    // Should be called by NGUI UIPanel at the end of its LateUpdate
    public static void NotifyOfUIPanelLateUpdateEnd(UIPanel zPanel)
    {
		// It will have exited at this point - if a font texture rebuild was detected, we must force a second LateUpdate to correct scrambling
		if (fontTextureRebuildDetected)
		{
			int frame = Time.frameCount;
			// The frame stamp is static, so at most one extra LateUpdate is forced per frame
			// across all panels. A rebuild during the forced update cannot trigger another one.
			if (frameCountOfLastFrameExtraLateUpdateTriggered < frame)
			{
				frameCountOfLastFrameExtraLateUpdateTriggered = frame;

				// Update the panel again
				zPanel.ForceLateUpdate();
			}
		}
	}

	private static void OnFontTextureRebuilt(Font zFont)
	{
		fontTextureRebuildDetected = true;
	}

    #region MEMBERS
    private static bool fontTextureRebuildDetected = false;
	private static bool registeredFontRebuildEvent = false;
	private static System.Action<Font> ud;
    #endregion
}

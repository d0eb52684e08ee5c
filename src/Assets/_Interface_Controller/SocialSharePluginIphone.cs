/*
 * Holds the iPhone share and popover-rect entry points, whose bodies are empty.
 */
using UnityEngine;

public static class SocialSharePluginIphone 
{
	public static void OpenShareDialogue(byte[] zImageData, string zCaptionText, string zEmailSubject)
	{
    }
	
	public static void SetPopoverRect(Rect zScreenRect, bool zOriginIsAtTop)
	{
	}
}

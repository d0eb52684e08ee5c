/*
 * Simulates a share for testing. It shows the image and caption on a debug screen blocker for
 * three seconds, then a coroutine on SurrogateMonobehaviour reports SUCCESS through
 * SocialSharePlugin.HandleShareCompleted.
 */
using UnityEngine;
using System.Collections;

public static class SocialSharePluginDummy
{
	private const float DUMMY_WAIT_TIME = 3f;
	
	public static void OpenShareDialogue(byte[] zImageData, string zCaption)
	{
		DebugPluginScreenBlocker.ShowUntilTime = Time.time + DUMMY_WAIT_TIME;
		DebugPluginScreenBlocker.Title = DisplayTextConstants.DEBUG_PREFIX + "On a device this would share:";
		
		// The 10x10 size is only a starting size, because LoadImage resizes the texture to the
		// decoded image.
		Texture2D image = TextureHelper.CreateTexture2DWithDefaultSettings(10, 10, TextureFormat.ARGB32, minimalSettings:true, nonReadableMemoryCopy:false);
		image.LoadImage(zImageData);
		
		DebugPluginScreenBlocker.Image = image;
		DebugPluginScreenBlocker.Caption = zCaption;
		SurrogateMonobehaviour.Instance.StartCoroutine(PretendToShareAsync());
	}
	
	public static void SetPopoverRect(Rect zRect)
	{
		DebugPluginScreenBlocker.PopoverRect = zRect;
	}
	
	private static IEnumerator PretendToShareAsync()
	{
		// Waits the same DUMMY_WAIT_TIME used for ShowUntilTime, so success is reported about when
		// the blocker's time runs out.
		yield return new WaitForSeconds(DUMMY_WAIT_TIME);
		
		SocialSharePlugin.HandleShareCompleted(SocialSharePlugin.eCompletionResult.SUCCESS);
	}
}

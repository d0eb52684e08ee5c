/*
 * Imitates the camera roll picker without a device. Showing the picker blocks the screen through
 * DebugPluginScreenBlocker for three seconds. A coroutine on SurrogateMonobehaviour then reports a
 * generated 1024×576 texture with randomly coloured circle fill as the picked image. SaveImage
 * does nothing.
 */
using System.Collections;
using UnityEngine;

public static class CameraRollPluginDummy
{
   private const float DUMMY_WAIT_TIME = 3.0f;

   public static void SaveImage(Texture2D zImage)
   {}

   public static void ShowCameraRollPicker()
   {
      DebugPluginScreenBlocker.ShowUntilTime = Time.time + DUMMY_WAIT_TIME;
      SurrogateMonobehaviour.Instance.StartCoroutine(ReturnDummyTextureAfterWaiting());
   }
   
   public static void SetPopoverRect(Rect zRect)
   {
      DebugPluginScreenBlocker.PopoverRect = zRect;
   }

   private static IEnumerator ReturnDummyTextureAfterWaiting()
   {
      // Waits the same DUMMY_WAIT_TIME given to the blocker, so the texture arrives as the
      // blocker's time runs out.
      yield return new WaitForSeconds(DUMMY_WAIT_TIME);
      Texture2D newDummyTexture = GenerateDummyTexture();
      CameraRollPlugin.HandlePickedImageLoadSucceeded(newDummyTexture);
   }

   private static Texture2D GenerateDummyTexture()
   {
      Texture2D newTexture = TextureHelper.CreateTexture2DWithDefaultSettings(1024, 576, TextureFormat.ARGB32, true, false);
      newTexture.FillWithCircle(ColorUtil.RandomColor(), ColorUtil.RandomColor());
      return newTexture;
   }
}

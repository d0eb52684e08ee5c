/*
 * Keeps the gallery interface with empty bodies; only LoadTextureFromFileAsync has logic.
 */
using System;
using System.Collections;
using UnityEngine;

public static class CameraRollPluginIphone
{
   public static void SaveImage(Texture2D zImage)
   {}

   public static void ShowCameraRollPicker()
   {}
   
   public static void SetPopoverRect(Rect zScreenRect)
   {}

   public static void HandleImagePickCompleted(string zImagePath)
   { }

   static void HandlePickedImageLoadFailed(string zError)
   { }

   /// <summary>
   /// Coroutine that waits for the WWW request and reports any error to errorDel. It then hands a
   /// non-null texture to del, or reports a null texture through errorDel, so both callbacks can
   /// run for one request.
   /// </summary>
   static IEnumerator LoadTextureFromFileAsync(string filePath, Action<Texture2D> del, Action<string> errorDel)
   {
      using (WWW www = new WWW(filePath))
      {
         yield return www;

         if (!String.IsNullOrEmpty(www.error) && errorDel != null)
         {
            errorDel(www.error);
         }

         Texture2D tex = www.texture;
         if (tex != null)
         {
            del(tex);
         }
         else
         {
            errorDel("www.texture was null. Texture not loaded");
         }
      }
   }
}

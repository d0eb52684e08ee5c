/*
 * Calls a Java interface class over JNI to save a texture to the gallery and to open the gallery
 * picker. It caches that class and the current Unity activity on first use. The picker answers
 * asynchronously. Once it succeeds, HandleImagePickCompleted pulls the image bytes from Java and
 * passes a texture on to CameraRollPlugin.
 */
using UnityEngine;

public static class CameraRollPluginAndroid
{
  private const string JAVA_INTERFACE_CLASS = "com.weltetra.iwyksigparty.camerarollplugin.UnityInterface";
  private const string JAVA_MAIN_ACTIVITY = "com.unity3d.player.UnityPlayer";

  private static AndroidJavaClass androidInterfaceClass;
  private static AndroidJavaObject mainActivity;

  public static void SaveImage(Texture2D zImage, string zSuccessMessage, string zFailureMessage, string zFolderPathInRoot)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      EnsureAttachedToAndroidThread();
      // JPEG quality is 95 on Unity's 1 to 100 scale. The Java side receives the arguments in this
      // order: activity, bytes, folder, success text, failure text.
      byte[] imageBytes = zImage.EncodeToJPG(95);
      object[] args = new object[5];
      args[0] = mainActivity;
      args[1] = imageBytes;
      args[2] = zFolderPathInRoot;
      args[3] = zSuccessMessage;
      args[4] = zFailureMessage;
      androidInterfaceClass.CallStatic("SaveToGallery", args);
    }
  }

  public static void ShowCameraRollPicker(string zPickerInstructions, string zFailureMessage)
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      EnsureAttachedToAndroidThread();
      object[] args = new object[3];
      args[0] = mainActivity;
      args[1] = zPickerInstructions;
      args[2] = zFailureMessage;
      androidInterfaceClass.CallStatic("InvokeImageGallery", args);
    }
    else
    {
      // Off Android the picker reports a cancel at once, so listeners waiting on either event
      // still get an answer.
      CameraRollPlugin.HandleImagePickCancelled();  
    }
  }

  public static void HandleImagePickCompleted()
  {
    // Uses the cached class without attaching, so a picker must have been opened first. LoadImage
    // then resizes the 4×4 texture to the decoded image's size.
    byte[] imageBytes = androidInterfaceClass.CallStatic<byte[]>("GetPickedImage");
    Texture2D pickedImage = TextureHelper.CreateTexture2DWithDefaultSettings(4, 4, TextureFormat.ARGB32, true, false);
    pickedImage.LoadImage(imageBytes);
    CameraRollPlugin.HandlePickedImageLoadSucceeded(pickedImage);
  }

  private static void EnsureAttachedToAndroidThread()
  {
    if (mainActivity == null)
    {
      AttachToAndroidThread();
    }
  }

  private static void AttachToAndroidThread()
  {
    if (Application.platform == RuntimePlatform.Android)
    {
      AndroidJNI.AttachCurrentThread();

      androidInterfaceClass = new AndroidJavaClass(JAVA_INTERFACE_CLASS);

      AndroidJavaClass androidPlayerActivity = new AndroidJavaClass(JAVA_MAIN_ACTIVITY);
      mainActivity = androidPlayerActivity.GetStatic<AndroidJavaObject>("currentActivity");
    }
  }
}

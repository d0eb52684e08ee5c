/*
 * Platform-neutral entry point for saving images to the device gallery and picking images from it.
 * It looks up localised messages and hands the work to CameraRollPluginAndroid. Results reach
 * subscribers through the static OnImagePicked and OnImagePickAborted events, which platform code
 * raises by calling the two Handle methods.
 */
using UnityEngine;

public static class CameraRollPlugin
{
  public delegate void ImagePickedEventHandler(Texture2D zTexture);

  public static event ImagePickedEventHandler OnImagePicked;

  public delegate void ImagePickAbortedEventHandler();

  public static event ImagePickAbortedEventHandler OnImagePickAborted;

  public const string GUI_BLOCKING_ASYNC_PROCESS_ID = "CameraRollPicker";

  public static void SaveImage( Texture2D zImage )
  {
    string successMessage = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("AndroidSaveImage_SuccessMessage");
    string failureMessage = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("AndroidSaveImage_FailMessage");
    string androidFolderPathInRoot = DisplayTextHelper.GetAndroidLocalCreationFolderPath();

    CameraRollPluginAndroid.SaveImage(zImage, successMessage, failureMessage, androidFolderPathInRoot);
  }

  public static void ShowCameraRollPicker()
  {
    string pickerInstructions = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("AndroidLoadImage_PickerInstructions");
    string failureMessage = SingletonMonoBehaviour<LocalisationManager>.Instance.GetLocalisedText("AndroidLoadImage_FailMessage");

    CameraRollPluginAndroid.ShowCameraRollPicker(pickerInstructions, failureMessage);
  }

  /// <summary>
  /// Has an empty body, so a rect passed here has no effect.
  /// </summary>
  public static void SetPopoverRect(Rect zRect)
  {
  }

  public static void HandlePickedImageLoadSucceeded(Texture2D zPickedImage)
  {
    // Clamp stops the picked image from tiling, so sampling near one edge does not pull in pixels
    // from the opposite edge.
    zPickedImage.wrapMode = TextureWrapMode.Clamp;

    if (OnImagePicked != null)
    {
      OnImagePicked(zPickedImage);
    }
  }

  public static void HandleImagePickCancelled()
  {
    if (OnImagePickAborted != null)
    {
      OnImagePickAborted();
    }
  }
}

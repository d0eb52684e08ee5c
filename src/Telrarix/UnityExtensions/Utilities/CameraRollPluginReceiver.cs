/*
 * Maps the picker's result message: exactly "SUCCESS" loads the picked image, and any other string
 * counts as a cancel.
 */
using UnityEngine;

public class CameraRollPluginReceiver : MonoBehaviour
{
  private void OnImagePickCompleted( string zMessage )
  {
    if (zMessage == "SUCCESS")
    {
      CameraRollPluginAndroid.HandleImagePickCompleted();
    }
    else
    {
      CameraRollPlugin.HandleImagePickCancelled();
    }
  }
}

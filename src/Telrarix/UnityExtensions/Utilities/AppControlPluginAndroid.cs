/*
 * Asks the Android side to move the app to the background, through a lazily created
 * AndroidPluginInterface, with the main activity as the only argument.
 */
using UnityEngine;

public static class AppControlPluginAndroid
{
  private static string MOVE_TO_BACKGROUND_METHOD_NAME = "MoveAppToBackground";
  private const string JAVA_INTERFACE_CLASS = "com.weltetra.iwyksigparty.AppControl.UnityInterface";

  private static AndroidPluginInterface pluginInterface;


  public static void MoveAppToBackground()
  {
    Debug.Log("Android Device move to background requested");

    // On other platforms the request is only logged.
    if (Application.platform == RuntimePlatform.Android)
    {
      if (pluginInterface == null)
      {
        pluginInterface = new AndroidPluginInterface(JAVA_INTERFACE_CLASS);
      }

      object[] args = {
                         pluginInterface.MainActivity
                      };

      pluginInterface.CallStatic(MOVE_TO_BACKGROUND_METHOD_NAME, args);
    }
  }

}

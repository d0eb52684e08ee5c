/*
 * Forwards the move-to-background request to the Android bridge.
 */
using UnityEngine;

public class AppControlPlugin : MonoBehaviour 
{
   public static void MoveAppToBackground()
   {
      AppControlPluginAndroid.MoveAppToBackground();
   }
}

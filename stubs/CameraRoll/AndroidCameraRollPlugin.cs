// Stand-in for the app's Java camera-roll plug-in (camerarollplugin.UnityInterface) and the phone's gallery: a saved
// picture is a JPEG file in the folder CAMERA_ROLL_FOLDER (default: CameraRoll under the temp folder), in the
// sub-folder the app names; the plug-in's toast is printed as "[Toast] MESSAGE".
using System;
using System.IO;

namespace UnityEngine
{
    internal static class AndroidCameraRollPlugin
    {
        internal static string Folder => Environment.GetEnvironmentVariable("CAMERA_ROLL_FOLDER") is string f && f.Length > 0 ? f : Path.Combine(Path.GetTempPath(), "CameraRoll");

        internal static object Call(string zMethod, object[] zArgs)
        {
            if (zMethod == "SaveToGallery")
            {
                SaveToGallery((byte[])zArgs[1], (string)zArgs[2], (string)zArgs[3], (string)zArgs[4]);
            }
            return null;
        }

        private static void SaveToGallery(byte[] zJpeg, string zSubFolder, string zSuccessMessage, string zFailureMessage)
        {
            try
            {
                string folder = Path.Combine(Folder, zSubFolder ?? "");
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss_fff") + ".jpg"), zJpeg);
                Console.WriteLine("[Toast] " + zSuccessMessage);
            }
            catch (IOException)
            {
                Console.WriteLine("[Toast] " + zFailureMessage);
            }
        }
    }
}

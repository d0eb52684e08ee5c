// Stand-in for the app's Java camera-roll plug-in (camerarollplugin.UnityInterface) and the phone's gallery: a saved
// picture is a JPEG file in the folder CAMERA_ROLL_FOLDER (default: CameraRoll under the temp folder), in the
// sub-folder the app names; the plug-in's toast is printed as "[Toast] MESSAGE". Picking from the gallery takes its newest
// picture (printed as "[Gallery] FILE") and tells the game object CameraRollPluginReceiver (OnImagePickCompleted).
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
            else if (zMethod == "InvokeImageGallery")
            {
                InvokeImageGallery();
            }
            else if (zMethod == "GetPickedImage")
            {
                return s_picked;
            }
            return null;
        }

        private const string RECEIVER = "CameraRollPluginReceiver";
        private static readonly string[] s_pictureTypes = { ".jpg", ".jpeg", ".png" };
        private static byte[] s_picked;

        private static void InvokeImageGallery()
        {
            string newest = null;
            if (Directory.Exists(Folder))
                foreach (string file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
                    if (Array.IndexOf(s_pictureTypes, Path.GetExtension(file).ToLowerInvariant()) >= 0 && (newest == null || File.GetLastWriteTimeUtc(file) > File.GetLastWriteTimeUtc(newest)))
                        newest = file;
            s_picked = newest != null ? File.ReadAllBytes(newest) : null;
            if (newest != null) Console.WriteLine("[Gallery] " + newest);
            AndroidJavaPlugins.UnitySendMessage(RECEIVER, "OnImagePickCompleted", newest != null ? "SUCCESS" : "CANCELLED");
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

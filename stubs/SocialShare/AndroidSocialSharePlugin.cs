// Stand-in for the app's Java social-share plug-in (socialshareplugin.UnityInterface) and the phone's share sheet: what is
// shared (the picture, a JPEG, and its caption) is written to the folder SOCIAL_SHARE_FOLDER (default: SocialShare under
// the temp folder) as share_N.jpg and share_N.txt, printed as "[Share] FILE", and the share completes: the plug-in tells
// the game object SocialSharePluginReceiver (OnShareCompleted).
using System;
using System.IO;

namespace UnityEngine
{
    internal static class AndroidSocialSharePlugin
    {
        internal const string RECEIVER = "SocialSharePluginReceiver";

        internal static string Folder => Environment.GetEnvironmentVariable("SOCIAL_SHARE_FOLDER") is string f && f.Length > 0 ? f : Path.Combine(Path.GetTempPath(), "SocialShare");

        internal static object Call(string zMethod, object[] zArgs)
        {
            if (zMethod == "ShareImageWithCaption")
            {
                Share((byte[])zArgs[1], (string)zArgs[2], (string)zArgs[3]);
            }
            return null;
        }

        private static void Share(byte[] zJpeg, string zCaption, string zEmailSubject)
        {
            string result = "SUCCESS";
            try
            {
                Directory.CreateDirectory(Folder);
                string file = Path.Combine(Folder, "share_" + (Directory.GetFiles(Folder, "share_*.jpg").Length + 1));
                File.WriteAllBytes(file + ".jpg", zJpeg);
                File.WriteAllText(file + ".txt", zCaption + "\n" + zEmailSubject + "\n");
                Console.WriteLine("[Share] " + file + ".jpg");
            }
            catch (IOException)
            {
                result = "ABORT";
            }
            AndroidJavaPlugins.UnitySendMessage(RECEIVER, "OnShareCompleted", result);
        }
    }
}

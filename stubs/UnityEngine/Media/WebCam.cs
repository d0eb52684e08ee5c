// Stand-in for the Unity engine (UnityEngine.WebCamTexture, WebCamDevice): the phone's cameras. Frames come from the image file
// named by UNITY_WEBCAM_IMAGE (front camera: UNITY_WEBCAM_FRONT_IMAGE, else UNITY_WEBCAM_IMAGE), else a plain grey 640x480 frame.
using System;
using System.IO;

namespace UnityEngine
{
    public struct WebCamDevice
    {
        public string name { get; internal set; }
        public bool isFrontFacing { get; internal set; }
    }

    public class WebCamTexture : Texture
    {
        private const string FrontName = "Front Camera", BackName = "Back Camera";
        private string framePath;
        private DateTime frameFileTime;

        public static WebCamDevice[] devices => new[]
        {
            new WebCamDevice { name = BackName, isFrontFacing = false },
            new WebCamDevice { name = FrontName, isFrontFacing = true },
        };

        public WebCamTexture(string zDeviceName, int zRequestedWidth, int zRequestedHeight, int zRequestedFPS)
        {
            deviceName = zDeviceName;
            requestedWidth = zRequestedWidth;
            requestedHeight = zRequestedHeight;
            requestedFPS = zRequestedFPS;
        }

        public string deviceName { get; set; }
        public int requestedWidth { get; set; }
        public int requestedHeight { get; set; }
        public float requestedFPS { get; set; }
        public bool isPlaying { get; private set; }
        public int videoRotationAngle => 0;
        public bool videoVerticallyMirrored => false;

        // As in Unity, the size is 16x16 until the first frame arrives.
        public override int width => texels.Length > 0 ? texWidth : 16;
        public override int height => texels.Length > 0 ? texHeight : 16;

        // A new frame is delivered on every engine frame while playing.
        public bool didUpdateThisFrame { get { if (isPlaying) LoadFrame(); return isPlaying; } }

        public void Play() { isPlaying = true; LoadFrame(); }
        public void Pause() { isPlaying = false; }
        public void Stop() { isPlaying = false; }

        public Color[] GetPixels() { LoadFrame(); return Array.ConvertAll(texels, zC => (Color)zC); }
        public Color32[] GetPixels32() { LoadFrame(); return (Color32[])texels.Clone(); }

        // (Re)reads the image file when it is new or has changed; row 0 is the bottom row.
        private void LoadFrame()
        {
            string path = deviceName == FrontName ? Environment.GetEnvironmentVariable("UNITY_WEBCAM_FRONT_IMAGE") : null;
            if (string.IsNullOrEmpty(path)) path = Environment.GetEnvironmentVariable("UNITY_WEBCAM_IMAGE");
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                DateTime stamp = File.GetLastWriteTimeUtc(path);
                if (path == framePath && stamp == frameFileTime && texels.Length > 0) return;
                if (Decode(File.ReadAllBytes(path), out _))
                {
                    framePath = path;
                    frameFileTime = stamp;
                    return;
                }
            }
            if (framePath == null && texels.Length > 0) return;
            framePath = null;
            Allocate(640, 480);
            Array.Fill(texels, new Color32(128, 128, 128, 255));
        }
    }
}

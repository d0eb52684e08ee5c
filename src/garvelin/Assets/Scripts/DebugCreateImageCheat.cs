/*
 * Registers two debug cheats and an image source named CheatDebug that all share one texture. The
 * first cheat allocates a 512x512 texture and the second paints its lower-left 64x64 pixels white
 * and uploads them. The image source hands back that same texture whatever name it is asked for.
 */
using UnityEngine;

public class DebugCreateImageCheat : MonoBehaviour
{
    private void Start()
    {
        StaticCheatObject.RegisterForCheat("Debug/Image/CreateFakeImage", CreateImage, KeyCode.None);
        StaticCheatObject.RegisterForCheat("Debug/Image/ApplyFakeImage", ApplyImage, KeyCode.None);

        StaticImageObject.RegisterImage("CheatDebug", GetImage);
    }

    private Texture2D tex;

    private void CreateImage()
    {
        tex = TextureHelper.CreateTexture2DWithDefaultSettings(512, 512, UnityEngine.TextureFormat.ARGB32, true, false);
    }

    private void ApplyImage()
    {
        // Run CreateImage first, because tex holds no texture until then. Apply is needed so the
        // SetPixel writes reach the GPU copy of the texture.
        for (int lX = 0; lX < 64; lX++)
        {
            for (int lY = 0; lY < 64; lY++)
            {
                tex.SetPixel(lX, lY, Color.white);
            }
        }

        tex.Apply();
    }

    private Texture2D GetImage(string zName)
    {
        return tex;
    }
}

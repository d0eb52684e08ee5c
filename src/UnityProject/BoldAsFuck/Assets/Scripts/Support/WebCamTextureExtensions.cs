using UnityEngine;
using UnityEngine.Rendering;

public static class WebCamTextureExtensions
{
    // FIX to iPadOS 13+ camera reporting 16x16 as its real resolution
    // INSTEAD of -1 for each if you have requested they are -1.
    // But also on some devices they report -1 too... so aye.

    public static int GetHackedWidth(this WebCamTexture zWebCamTexture)
    {
        // Only on iPhone player builds: a width of 16 or less is treated as unreported, and the
        // requested width is returned instead of a measured one.
        if (zWebCamTexture.width <= 16 && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return zWebCamTexture.requestedWidth;
        }

        return zWebCamTexture.width;
    }

    public static int GetHackedHeight(this WebCamTexture zWebCamTexture)
    {
        // Same rule as GetHackedWidth, applied to the height.
        if (zWebCamTexture.height <= 16 && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            return zWebCamTexture.requestedHeight;
        }

        return zWebCamTexture.height;
    }
}

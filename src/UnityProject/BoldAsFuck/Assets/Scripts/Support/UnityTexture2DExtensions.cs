using UnityEngine;

public static class UnityTexture2DExtensions
{
    /// <summary>
    /// Check whether the given texture has mipmaps enabled
    /// </summary>
    /// <param name="zTexture"></param>
    /// <returns>True if mipmaps are enabled</returns>
    public static bool AreMipmapsEnabled(this Texture2D zTexture)
    {
        // A count of 1 is the base level alone, so only more than one level counts as mipmaps.
        return zTexture.mipmapCount > 1;
    }

    /// <summary>
    /// Fill the given texture with the given color
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zColor"></param>
    public static void FillWithColor(this Texture2D zTexture, Color zColor)
    {
        // SetPixel needs a readable texture; the single Apply at the end uploads all the pixels at
        // once.
        for (int x = 0; x < zTexture.width; ++x)
        {
            for (int y = 0; y < zTexture.height; ++y)
            {
                zTexture.SetPixel(x, y, zColor);
            }
        }

        zTexture.Apply();
    }

    /// <summary>
    /// Fill the given texture with the left color on the left side and the right color on the right side
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zLeftColor"></param>
    /// <param name="zRightColor"></param>
    public static void FillWithColors(this Texture2D zTexture, Color zLeftColor, Color zRightColor)
    {
        for (int x = 0; x < zTexture.width; ++x)
        {
            // A column is left while x is below half the width: width 5 puts columns 0 to 2 on the
            // left, width 4 columns 0 and 1.
            Color c = (x < zTexture.width/2f) ? zLeftColor : zRightColor;
            for (int y = 0; y < zTexture.height; ++y)
            {
                zTexture.SetPixel(x, y, c);
            }
        }

        zTexture.Apply();
    }

    /// <summary>
    /// Fill the given texture with a color in each quadrant
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zTopLeftColor"></param>
    /// <param name="zTopRightColor"></param>
    /// <param name="zBottomLeftColor"></param>
    /// <param name="zBottomRightColor"></param>
    public static void FillWithColors(this Texture2D zTexture, Color zTopLeftColor, Color zTopRightColor, Color zBottomLeftColor, Color zBottomRightColor)
    {
        for (int x = 0; x < zTexture.width; ++x)
        {
            Color cTop = (x < zTexture.width / 2f) ? zTopLeftColor : zTopRightColor;
            Color cBottom = (x < zTexture.width / 2f) ? zBottomLeftColor : zBottomRightColor;
            for (int y = 0; y < zTexture.height; ++y)
            {
                Color c = (y < zTexture.height/2f) ? cTop : cBottom;
                zTexture.SetPixel(x, y, c);
            }
        }

        zTexture.Apply();
    }

    /// <summary>
    /// Fill a texture with a circle, where the inside colour is zInnerColour and the outside colour is zOuterColour
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zInnerColor"></param>
    /// <param name="zOuterColor"></param>
    public static void FillWithCircle(this Texture2D zTexture, Color zInnerColor, Color zOuterColor)
    {
        // The radius is half the shorter side, centred on (width/2, height/2); e.g. 100x50 gives
        // radius 25 around (50, 25).
        float halfWidth = zTexture.width * 0.5f;
        float halfHeight = zTexture.height * 0.5f;
        
        for (int x = 0; x < zTexture.width; ++x)
        {
            float dx = Mathf.Abs(x - halfWidth);
            for (int y = 0; y < zTexture.height; ++y)
            {
                float dy = Mathf.Abs(y - halfHeight);
                float dist = Mathf.Sqrt(dx * dx + dy * dy);

                // Strictly less than, so pixels exactly on the radius take the outer colour.
                Color c = (dist < Mathf.Min(halfWidth, halfHeight)) ? zInnerColor : zOuterColor;
                zTexture.SetPixel(x, y, c);
            }
        }

        zTexture.Apply();
    }

    /// <summary>
    /// Draw the given texture at the centre of the given texture, at the given size.
    /// The destination rectangle is forced to a 3:4 aspect ratio.
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zTextureToDraw"></param>
    /// <param name="zHeightToDraw"></param>
    public static void DrawTextureInsideAtCentre(this Texture2D zTexture, Texture2D zTextureToDraw, float zHeightToDraw)
    {
        // zHeightToDraw is in destination pixels; e.g. height 200 into a 400x300 texture gives
        // width 150 and a UV size of 0.375 by 0.667.
        float widthToDraw = 0.75f * zHeightToDraw;
        Vector2 size = new Vector2(widthToDraw / zTexture.width, zHeightToDraw / zTexture.height);
        // This is the rect's lower-left corner, placed so the rect is centred: for the example
        // above (1 - 0.375)/2 = 0.3125 and (1 - 0.667)/2 ≈ 0.167.
        Vector2 centre = (Vector2.one - size) * 0.5f;
        zTexture.DrawTextureInside(zTextureToDraw, new Rect(centre, size));
    }

    /// <summary>
    /// Draw the givenn texture inside this texture, into the given destination rectangle.
    /// If the destination rectangle is smaller than this texture, it will be stretched up.
    /// If the destination rectangle is larger than this texture, the source texture will be stretched down.
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zTextureToDraw"></param>
    /// <param name="zDestinationUVRect"></param>
    public static void DrawTextureInside(this Texture2D zTexture, Texture2D zTextureToDraw, Rect zDestinationUVRect)
    {
        for (int x = 0; x < zTexture.width; ++x)
        {
            // Pixel 0 maps to 0 and the last pixel to 1, so both edges of the destination rect can
            // be reached.
            float texPercX = x / (float)(zTexture.width - 1);
            float percX = MoreMathf.UnclampedInverseLerp(zDestinationUVRect.xMin, zDestinationUVRect.xMax, texPercX);
            // Inclusive bounds: pixels exactly on the rect edge are drawn; pixels outside the rect
            // are neither read nor rewritten.
            if (percX < 0 || percX > 1)
            {
                continue; // Outside the rectangle
            }

            for (int y = 0; y < zTexture.height; ++y)
            {
                float texPercY = y / (float)(zTexture.height - 1);
                float percY = MoreMathf.UnclampedInverseLerp(zDestinationUVRect.yMin, zDestinationUVRect.yMax, texPercY);
                if (percY < 0 || percY > 1)
                {
                    continue; // Outside the rectangle
                }

                Color bg = zTexture.GetPixel(x, y);
                // percX and percY are inside 0..1 here, so the whole source texture is stretched
                // across the rect.
                Color fg = zTextureToDraw.GetPixelBilinear(percX, percY);
                Color c = BlendColors(fg, bg);
                zTexture.SetPixel(x, y, c);
            }
        }

        zTexture.Apply();
    }

    /// <summary>
    /// Draw two textures on top of one another, sampling each one with the given UV rects.
    /// Any areas that are outside either UV rect will not be covered.
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zBottomTex"></param>
    /// <param name="zBottomUVRect"></param>
    /// <param name="zTopTex"></param>
    /// <param name="zTopUVRect"></param>
    public static void DrawTwoTexturesInside(this Texture2D zTexture, Texture2D zBottomTex, Rect zBottomUVRect, Texture2D zTopTex, Rect zTopUVRect)
    {
        for (int x = 0; x < zTexture.width; ++x)
        {
            float texPercX = x / (float)(zTexture.width - 1);
            float bottomPercX = MoreMathf.UnclampedInverseLerp(zBottomUVRect.xMin, zBottomUVRect.xMax, texPercX);
            float topPercX = MoreMathf.UnclampedInverseLerp(zTopUVRect.xMin, zTopUVRect.xMax, texPercX);

            for (int y = 0; y < zTexture.height; ++y)
            {
                float texPercY = y / (float)(zTexture.height - 1);
                float bottomPercY = MoreMathf.UnclampedInverseLerp(zBottomUVRect.yMin, zBottomUVRect.yMax, texPercY);
                float topPercY = MoreMathf.UnclampedInverseLerp(zTopUVRect.yMin, zTopUVRect.yMax, texPercY);

                // Nothing is skipped: outside a rect the UVs leave 0..1, and GetPixelBilinear then
                // samples according to that texture's wrap mode.
                Color fg = zTopTex.GetPixelBilinear(topPercX, topPercY);
                Color bg = zBottomTex.GetPixelBilinear(bottomPercX, bottomPercY);
                Color c = BlendColors(fg, bg);
                zTexture.SetPixel(x, y, c);
            }
        }

        zTexture.Apply();
    }

    /// <summary>
    /// Crop and scale the texture from zTexture to fit the given width and height, without distorting it
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zNewWidth"></param>
    /// <param name="zNewHeight"></param>
    public static void CropAndScaleToSize(this Texture2D zTexture, int zNewWidth, int zNewHeight)
    {
        // This version changes zTexture in place; CopyAndCropAndScaleToSize leaves the source as
        // it is.
        if (zTexture.width == zNewWidth && zTexture.height == zNewHeight)
        {
            // Nothing to update - no need to upscale when orientation is landscape and res is 16:9
            return;
        }

        // Calculate aspect ratios
        float cameraAspect = (float)zTexture.width / (float)zTexture.height;
        float screenAspect = (float)zNewWidth / (float)zNewHeight;
        // Exact float comparison: only exactly equal aspects skip cropping; a tiny difference goes
        // through a crop path with a factor near 1.
        if (cameraAspect == screenAspect)
        {
            // Aspect ratios match, simply stretch the image up to cover the whole screen
            ScaleTextureToSize(zTexture, zNewWidth, zNewHeight);
        }
        else if (cameraAspect < screenAspect)
        {
            // zTexture is too tall! Crop it down, then stretch the entire image up
            CropAndScaleTallTextureToSize(zTexture, zNewWidth, zNewHeight);
        }
        else
        {
            // zTexture is too wide! Crop it down, then stretch the entire image up
            CropAndScaleWideTextureToSize(zTexture, zNewWidth, zNewHeight);
        }
    }

    /// <summary>
    /// Copy, crop and scale the given texture. The new texture will be zNewWidth wide and zNewHeight tall, and the contents of the given texture will be cropped to preserve the aspect ratio. 
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zNewWidth"></param>
    /// <param name="zNewHeight"></param>
    /// <returns></returns>
    public static Texture2D CopyAndCropAndScaleToSize(this Texture2D zTexture, int zNewWidth, int zNewHeight)
    {
        // Always returns a new texture, even at equal size; zTexture itself is never modified.
        if (zTexture.width == zNewWidth && zTexture.height == zNewHeight)
        {
            // Ridiculous case
            Rect newRect = new Rect(0f, 0f, 1f, 1f);
            return zTexture.CopyAndCropAndScaleTextureUsingUVRect(newRect, zNewWidth, zNewHeight);
        }

        // Calculate aspect ratios
        float cameraAspect = (float)zTexture.width / zTexture.height;
        float screenAspect = (float)zNewWidth / zNewHeight;
        if (cameraAspect == screenAspect)
        {
            // Aspect ratios match, simply stretch the image up to cover the whole screen
            return zTexture.CopyAndScaleTextureToSize(zNewWidth, zNewHeight);
        }
        else if (cameraAspect < screenAspect)
        {
            // zTexture is too tall! Crop it down, then stretch the entire image up
            return zTexture.CopyAndCropAndScaleTallTextureToSize(zNewWidth, zNewHeight);
        }
        else
        {
            // zTexture is too wide! Crop it down, then stretch the entire image up
            return zTexture.CopyAndCropAndScaleWideTextureToSize(zNewWidth, zNewHeight);
        }
    }

    /// <summary>
    /// Read a sample in the texture given by the UV rectangle and store it in a new texture with the given width and height.
    /// </summary>
    /// <param name="zTexture"></param>
    /// <param name="zUVRect"></param>
    /// <param name="zWidth"></param>
    /// <param name="zHeight"></param>
    /// <returns></returns>
    public static Color[] SampleUVRect(this Texture2D zTexture, Rect zUVRect, int zWidth, int zHeight)
    {
        // Pixels are laid out row by row from y = 0 (index = y * zWidth + x), the order SetPixels
        // expects.
        Color[] colors = new Color[zWidth * zHeight];
        for (int x = 0; x < zWidth; ++x)
        {
            for (int y = 0; y < zHeight; ++y)
            {
                // Column 0 samples xMin and the last column xMax; e.g. width 3 over 0.2..0.6
                // samples 0.2, 0.4 and 0.6.
                float percX = Mathf.Lerp(zUVRect.xMin, zUVRect.xMax, x / (float)(zWidth - 1));
                float percY = Mathf.Lerp(zUVRect.yMin, zUVRect.yMax, y / (float)(zHeight - 1));
                int index = y * zWidth + x;
                colors[index] = zTexture.GetPixelBilinear(percX, percY);
            }
        }

        return colors;
    }

    public static Color32[] SampleUVRect32(this Texture2D zTexture, Rect zUVRect, int zWidth, int zHeight)
    {
        Color32[] colors = new Color32[zWidth * zHeight];
        for (int x = 0; x < zWidth; ++x)
        {
            for (int y = 0; y < zHeight; ++y)
            {
                // BILINEAR FILTER:
                float percX = Mathf.Lerp(zUVRect.xMin, zUVRect.xMax, x / (float)(zWidth - 1));
                float percY = Mathf.Lerp(zUVRect.yMin, zUVRect.yMax, y / (float)(zHeight - 1));
                int index = y * zWidth + x;
                // The bilinear Color is converted to Color32 here, so channels are stored as
                // 0..255 bytes.
                colors[index] = zTexture.GetPixelBilinear(percX, percY);
            }
        }

        return colors;
    }

    public static Texture2D Clone(this Texture2D zTexture)
    {
        // The source must be readable for GetPixels; the clone keeps its format and wrap mode.
        Texture2D clone = new Texture2D(zTexture.width, zTexture.height, zTexture.format, zTexture.mipmapCount > 0);
        clone.wrapMode = zTexture.wrapMode;
        clone.SetPixels(zTexture.GetPixels());
        clone.Apply();
        return clone;
    }

    private static void ScaleTextureToSize(Texture2D zTexture, int zNewWidth, int zNewHeight)
    {
        Rect newRect = new Rect(0f, 0f, 1f, 1f);
        zTexture.CropAndScaleTextureUsingUVRect(newRect, zNewWidth, zNewHeight);
    }

    // zTexture is too wide! Crop it down, then stretch the entire image up
    private static void CropAndScaleWideTextureToSize(Texture2D zTexture, int zNewWidth, int zNewHeight)
    {
        // Step 1: Crop texture down in the x direction (except if we were in our special case)
        float hHeightMultiplier = zTexture.height / (float)zNewHeight;
        // Height is kept whole and width cropped to the target aspect. E.g. 1280x720 into
        // 1080x1920: 720/1920 = 0.375, 1080 * 0.375 = 405 source columns, factor 405/1280 ≈ 0.316,
        // rect starting at x ≈ 0.342.
        float hNewWidth = zNewWidth * hHeightMultiplier;
        float hScaleFactor = hNewWidth / zTexture.width;
        Rect cropRect = new Rect((1f - hScaleFactor) * 0.5f, 0f, hScaleFactor, 1f);

        zTexture.CropAndScaleTextureUsingUVRect(cropRect, zNewWidth, zNewHeight);
    }

    // zTexture is too tall! Crop it down, then stretch the entire image up
    private static void CropAndScaleTallTextureToSize(Texture2D zTexture, int zNewWidth, int zNewHeight)
    {
        // Step 1: Crop texture down in the y direction
        float wWidthMultiplier = zTexture.width / (float)zNewWidth;
        // Width is kept whole and height cropped to the target aspect. E.g. 720x1280 into
        // 1920x1080: 720/1920 = 0.375, 1080 * 0.375 = 405 source rows, factor ≈ 0.316, rect
        // starting at y ≈ 0.342.
        float wNewHeight = zNewHeight * wWidthMultiplier;
        float wScaleFactor = wNewHeight / zTexture.height;
        Rect cropRect = new Rect(0f, (1f - wScaleFactor) * 0.5f, 1f, wScaleFactor);

        zTexture.CropAndScaleTextureUsingUVRect(cropRect, zNewWidth, zNewHeight);
    }

    // Crop the texture, as though the region of pixels corresponding to the UV rect is the new texture. Then, stretch the texture to the new height and width.
    private static void CropAndScaleTextureUsingUVRect(this Texture2D zTexture, Rect zUVRect, int zNewWidth, int zNewHeight)
    {
        // Sample before Resize: Resize leaves the pixel contents undefined, so the source has to
        // be read first.
        Color[] colors = zTexture.SampleUVRect(zUVRect, zNewWidth, zNewHeight);
        zTexture.Resize(zNewWidth, zNewHeight);
        zTexture.SetPixels(colors);
        zTexture.Apply();
    }

    // https://stackoverflow.com/questions/9340997/blending-2-colors-taking-into-account-alpha-value
    private static Color BlendColors(Color src, Color dest)
    {
        // Non-premultiplied "src over dest" alpha compositing; e.g. red at alpha 0.5 over opaque
        // blue gives alpha 1 and colour (0.5, 0, 0.5).
        float o = src.a + dest.a*(1-src.a);
        // Both fully transparent: dest is returned rather than dividing by zero.
        if (o == 0f)
        {
            return dest;
        }
        float r = (src.r*src.a + dest.r*dest.a*(1-src.a))/o;
        float g = (src.g*src.a + dest.g*dest.a*(1-src.a))/o;
        float b = (src.b*src.a + dest.b*dest.a*(1-src.a))/o;
        return new Color(r, g, b, o);
    }

    private static Texture2D CopyAndScaleTextureToSize(this Texture2D zTexture, int zNewWidth, int zNewHeight)
    {
        Rect newRect = new Rect(0f, 0f, 1f, 1f);
        Texture2D newTexture = zTexture.CopyAndCropAndScaleTextureUsingUVRect(newRect, zNewWidth, zNewHeight);
        return newTexture;
    }

    // zTexture is too wide! Crop it down, then stretch the entire image up
    private static Texture2D CopyAndCropAndScaleWideTextureToSize(this Texture2D zTexture, int zNewWidth, int zNewHeight)
    {
        // Step 1: Crop texture down in the x direction (except if we were in our special case)
        float hHeightMultiplier = zTexture.height / (float)zNewHeight;
        // Same arithmetic as CropAndScaleWideTextureToSize, but the result goes into a new
        // texture.
        float hNewWidth = zNewWidth * hHeightMultiplier;
        float hScaleFactor = hNewWidth / zTexture.width;
        Rect cropRect = new Rect((1f - hScaleFactor) * 0.5f, 0f, hScaleFactor, 1f);

        return zTexture.CopyAndCropAndScaleTextureUsingUVRect(cropRect, zNewWidth, zNewHeight);
    }

    // zTexture is too tall! Crop it down, then stretch the entire image up
    private static Texture2D CopyAndCropAndScaleTallTextureToSize(this Texture2D zTexture, int zNewWidth, int zNewHeight)
    {
        // Step 1: Crop texture down in the y direction
        float wWidthMultiplier = zTexture.width / (float)zNewWidth;
        // Same arithmetic as CropAndScaleTallTextureToSize, but the result goes into a new
        // texture.
        float wNewHeight = zNewHeight * wWidthMultiplier;
        float wScaleFactor = wNewHeight / zTexture.height;
        Rect cropRect = new Rect(0f, (1f - wScaleFactor) * 0.5f, 1f, wScaleFactor);

        return zTexture.CopyAndCropAndScaleTextureUsingUVRect(cropRect, zNewWidth, zNewHeight);
    }

    // Crop the texture, as though the region of pixels corresponding to the UV rect is the new texture. Then, stretch the texture to the new height and width.
    private static Texture2D CopyAndCropAndScaleTextureUsingUVRect(this Texture2D zTexture, Rect zUVRect, int zNewWidth, int zNewHeight)
    {
        // Create colors array to hold the data
        Color32[] colors = zTexture.SampleUVRect32(zUVRect, zNewWidth, zNewHeight);

        // Create a new texture to hold the data
        Texture2D output = new Texture2D(zNewWidth, zNewHeight, zTexture.format, zTexture.mipmapCount > 0);
        // The output keeps the source format and wrap mode; the caller owns the new texture.
        output.wrapMode = zTexture.wrapMode;
        output.SetPixels32(colors);
        output.Apply();

        return output;
    }
}

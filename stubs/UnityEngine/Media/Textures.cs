// Stand-in for the Unity engine (UnityEngine.Texture/Texture2D/RenderTexture, Graphics.Blit, GL.Clear and the texture enums):
// textures hold real RGBA32 pixels (row 0 is the bottom row, as in Unity); PNG/JPEG go through StbImageSharp/StbImageWriteSharp.
using System;
using System.IO;
using StbImageSharp;
using StbImageWriteSharp;

namespace UnityEngine
{
    public enum TextureFormat { RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum RenderTextureFormat { Default = 7 }

    public class Texture : Object
    {
        internal int texWidth, texHeight;
        internal Color32[] texels = new Color32[0];

        public virtual int width => texWidth;
        public virtual int height => texHeight;
        public TextureWrapMode wrapMode { get; set; }

        internal void Allocate(int zWidth, int zHeight)
        {
            texWidth = Math.Max(0, zWidth);
            texHeight = Math.Max(0, zHeight);
            texels = new Color32[texWidth * texHeight];
        }

        // Decodes a PNG/JPEG file into the pixels, turning its top-row-first data bottom-row-first.
        internal bool Decode(byte[] zData, out bool zHasAlpha)
        {
            zHasAlpha = false;
            ImageResult image;
            try { image = ImageResult.FromMemory(zData, StbImageSharp.ColorComponents.RedGreenBlueAlpha); }
            catch (Exception) { return false; }
            if (image == null) return false;
            zHasAlpha = image.SourceComp == StbImageSharp.ColorComponents.RedGreenBlueAlpha || image.SourceComp == StbImageSharp.ColorComponents.GreyAlpha;
            Allocate(image.Width, image.Height);
            for (int y = 0; y < texHeight; y++)
                for (int x = 0; x < texWidth; x++)
                {
                    int i = ((texHeight - 1 - y) * texWidth + x) * 4;
                    texels[y * texWidth + x] = new Color32(image.Data[i], image.Data[i + 1], image.Data[i + 2], image.Data[i + 3]);
                }
            return true;
        }

        internal int Wrap(int zV, int zSize) => wrapMode == TextureWrapMode.Clamp ? Math.Clamp(zV, 0, zSize - 1) : ((zV % zSize) + zSize) % zSize;

        internal Color32 Texel(int zX, int zY) => texels.Length == 0 ? default : texels[Wrap(zY, texHeight) * texWidth + Wrap(zX, texWidth)];

        // Nearest-pixel copy of this texture scaled to the given size.
        internal Color32[] Scaled(int zWidth, int zHeight)
        {
            Color32[] result = new Color32[zWidth * zHeight];
            if (texels.Length == 0) return result;
            for (int y = 0; y < zHeight; y++)
                for (int x = 0; x < zWidth; x++)
                    result[y * zWidth + x] = texels[(y * texHeight / zHeight) * texWidth + x * texWidth / zWidth];
            return result;
        }
    }

    public class Texture2D : Texture
    {
        private bool mipChain;

        public Texture2D(int zWidth, int zHeight) : this(zWidth, zHeight, TextureFormat.RGBA32, true) { }

        public Texture2D(int zWidth, int zHeight, TextureFormat zFormat, bool zMipChain)
        {
            format = zFormat;
            mipChain = zMipChain;
            Allocate(zWidth, zHeight);
        }

        public TextureFormat format { get; private set; }
        public int mipmapCount => mipChain ? 1 + (int)Math.Floor(Math.Log2(Math.Max(1, Math.Max(texWidth, texHeight)))) : 1;

        private Color32 Stored(Color32 zC) { if (format == TextureFormat.RGB24) zC.a = 255; return zC; }

        public Color GetPixel(int zX, int zY) => Texel(zX, zY);

        public Color GetPixelBilinear(float zU, float zV)
        {
            if (texels.Length == 0) return default;
            float fx = zU * texWidth - 0.5f, fy = zV * texHeight - 0.5f;
            int x0 = (int)MathF.Floor(fx), y0 = (int)MathF.Floor(fy);
            float tx = fx - x0, ty = fy - y0;
            Color bottom = Color.Lerp(Texel(x0, y0), Texel(x0 + 1, y0), tx);
            Color top = Color.Lerp(Texel(x0, y0 + 1), Texel(x0 + 1, y0 + 1), tx);
            return Color.Lerp(bottom, top, ty);
        }

        public void SetPixel(int zX, int zY, Color zColor)
        {
            if (zX >= 0 && zY >= 0 && zX < texWidth && zY < texHeight) texels[zY * texWidth + zX] = Stored(zColor);
        }

        public Color[] GetPixels() => Array.ConvertAll(texels, zC => (Color)zC);
        public Color32[] GetPixels32() => (Color32[])texels.Clone();
        public void SetPixels(Color[] zColors) => SetPixels(0, 0, texWidth, texHeight, zColors);
        public void SetPixels32(Color32[] zColors) => SetBlock(0, 0, texWidth, texHeight, zColors);
        public void SetPixels(int zX, int zY, int zBlockWidth, int zBlockHeight, Color[] zColors) =>
            SetBlock(zX, zY, zBlockWidth, zBlockHeight, Array.ConvertAll(zColors, zC => (Color32)zC));

        private void SetBlock(int zX, int zY, int zBlockWidth, int zBlockHeight, Color32[] zColors)
        {
            if (zColors == null || zColors.Length < zBlockWidth * zBlockHeight || zX < 0 || zY < 0 || zX + zBlockWidth > texWidth || zY + zBlockHeight > texHeight)
                throw new ArgumentException("Texture2D.SetPixels: block and colour array do not fit the texture");
            for (int y = 0; y < zBlockHeight; y++)
                for (int x = 0; x < zBlockWidth; x++)
                    texels[(zY + y) * texWidth + zX + x] = Stored(zColors[y * zBlockWidth + x]);
        }

        /// <summary>
        /// Does nothing here, because the pixel methods read the texel array directly. In Unity,
        /// Apply uploads the changed pixels to the GPU, and rendering does not see them before
        /// that.
        /// </summary>
        public void Apply(bool zUpdateMipmaps = true, bool zMakeNoLongerReadable = false) { }

        // As in Unity, the pixels after a resize are undefined (here: cleared).
        public bool Resize(int zWidth, int zHeight) { Allocate(zWidth, zHeight); return true; }
        public bool Resize(int zWidth, int zHeight, TextureFormat zFormat, bool zHasMipMap) { format = zFormat; mipChain = zHasMipMap; return Resize(zWidth, zHeight); }

        // Copies a block of the active render texture to (zDestX, zDestY); without an active one (the screen) nothing is copied.
        public void ReadPixels(Rect zSource, int zDestX, int zDestY, bool zRecalculateMipMaps = true)
        {
            RenderTexture source = RenderTexture.active;
            if (source == null) return;
            int sx = (int)zSource.x, sy = (int)zSource.y, w = (int)zSource.width, h = (int)zSource.height;
            for (int y = 0; y < h; y++)
                for (int x = 0; x < w; x++)
                {
                    int rx = sx + x, ry = sy + y, dx = zDestX + x, dy = zDestY + y;
                    if (rx < 0 || ry < 0 || rx >= source.width || ry >= source.height || dx < 0 || dy < 0 || dx >= texWidth || dy >= texHeight) continue;
                    texels[dy * texWidth + dx] = Stored(source.texels[ry * source.width + rx]);
                }
        }

        public bool LoadImage(byte[] zData)
        {
            if (!Decode(zData, out bool hasAlpha)) return false;
            // The format here depends on whether the file has an alpha channel, so a PNG without
            // alpha becomes RGB24. Unity loads every PNG as ARGB32.
            format = hasAlpha ? TextureFormat.ARGB32 : TextureFormat.RGB24;
            return true;
        }

        private byte[] TopRowFirstRgba()
        {
            byte[] data = new byte[texWidth * texHeight * 4];
            for (int y = 0; y < texHeight; y++)
                for (int x = 0; x < texWidth; x++)
                {
                    Color32 c = texels[y * texWidth + x];
                    int i = ((texHeight - 1 - y) * texWidth + x) * 4;
                    data[i] = c.r; data[i + 1] = c.g; data[i + 2] = c.b; data[i + 3] = c.a;
                }
            return data;
        }

        public byte[] EncodeToJPG(int zQuality = 75)
        {
            using MemoryStream stream = new MemoryStream();
            new ImageWriter().WriteJpg(TopRowFirstRgba(), texWidth, texHeight, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, Math.Clamp(zQuality, 1, 100));
            return stream.ToArray();
        }

        public byte[] EncodeToPNG()
        {
            using MemoryStream stream = new MemoryStream();
            new ImageWriter().WritePng(TopRowFirstRgba(), texWidth, texHeight, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream);
            return stream.ToArray();
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int zWidth, int zHeight, int zDepth, RenderTextureFormat zFormat)
        {
            depth = zDepth;
            format = zFormat;
            Allocate(zWidth, zHeight);
        }

        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public void DiscardContents() { }
        public void MarkRestoreExpected() { }
        /// <summary>
        /// This stub sets every pixel to zero. Unity instead frees the GPU memory and recreates the
        /// texture when it is next used.
        /// </summary>
        public void Release() { Array.Clear(texels); }
        internal void Fill(Color32 zColor) => Array.Fill(texels, zColor);
    }

    public static class Graphics
    {
        public static void Blit(Texture zSource, RenderTexture zDestination)
        {
            // With a null destination this stub does nothing, unlike Unity, which draws to the
            // screen. The copy is a nearest-pixel resize with no shader, not a draw through a
            // material as in Unity.
            if (zSource == null || zDestination == null) return;
            zDestination.texels = zSource.Scaled(zDestination.width, zDestination.height);
        }
    }

    public static class GL
    {
        public static void Clear(bool zClearDepth, bool zClearColor, Color zBackgroundColor, float zDepth = 1f)
        {
            // Only the colour of the active render texture is cleared here, and the depth
            // arguments are ignored. With no active render texture nothing happens, unlike Unity,
            // which then clears the screen.
            if (zClearColor && RenderTexture.active != null) RenderTexture.active.Fill(zBackgroundColor);
        }
    }
}

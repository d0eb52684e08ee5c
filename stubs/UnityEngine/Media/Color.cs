// Stand-in for the Unity engine (UnityEngine.Color, UnityEngine.Color32): float and byte RGBA colours.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Color : IEquatable<Color>
    {
        public float r, g, b, a;
        public Color(float zR, float zG, float zB, float zA) { r = zR; g = zG; b = zB; a = zA; }
        public Color(float zR, float zG, float zB) : this(zR, zG, zB, 1f) { }
        public static Color white => new Color(1f, 1f, 1f, 1f);
        public static Color black => new Color(0f, 0f, 0f, 1f);
        public static Color clear => new Color(0f, 0f, 0f, 0f);
        public static Color red => new Color(1f, 0f, 0f, 1f);
        public static Color green => new Color(0f, 1f, 0f, 1f);
        public static Color yellow => new Color(1f, 0.921568632f, 0.0156862754f, 1f);
        public static Color grey => new Color(0.5f, 0.5f, 0.5f, 1f);
        public static Color Lerp(Color zA, Color zB, float zT) { zT = Mathf.Clamp01(zT); return new Color(zA.r + (zB.r - zA.r) * zT, zA.g + (zB.g - zA.g) * zT, zA.b + (zB.b - zA.b) * zT, zA.a + (zB.a - zA.a) * zT); }
        public static Color operator +(Color zA, Color zB) => new Color(zA.r + zB.r, zA.g + zB.g, zA.b + zB.b, zA.a + zB.a);
        public static Color operator -(Color zA, Color zB) => new Color(zA.r - zB.r, zA.g - zB.g, zA.b - zB.b, zA.a - zB.a);
        public static Color operator *(Color zA, float zB) => new Color(zA.r * zB, zA.g * zB, zA.b * zB, zA.a * zB);
        public static Color operator *(float zB, Color zA) => zA * zB;
        public static bool operator ==(Color zA, Color zB) => (Vector4)zA == (Vector4)zB;
        public static bool operator !=(Color zA, Color zB) => !(zA == zB);
        public static implicit operator Vector4(Color zC) => new Vector4(zC.r, zC.g, zC.b, zC.a);
        public static implicit operator Color(Vector4 zV) => new Color(zV.x, zV.y, zV.z, zV.w);
        public bool Equals(Color zOther) => r.Equals(zOther.r) && g.Equals(zOther.g) && b.Equals(zOther.b) && a.Equals(zOther.a);
        public override bool Equals(object zOther) => zOther is Color c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
    }

    public struct Color32 : IEquatable<Color32>
    {
        public byte r, g, b, a;
        public Color32(byte zR, byte zG, byte zB, byte zA) { r = zR; g = zG; b = zB; a = zA; }
        private static byte ToByte(float zF) => (byte)MathF.Round(Mathf.Clamp01(zF) * 255f);
        public static implicit operator Color32(Color zC) => new Color32(ToByte(zC.r), ToByte(zC.g), ToByte(zC.b), ToByte(zC.a));
        public static implicit operator Color(Color32 zC) => new Color(zC.r / 255f, zC.g / 255f, zC.b / 255f, zC.a / 255f);
        public bool Equals(Color32 zOther) => r == zOther.r && g == zOther.g && b == zOther.b && a == zOther.a;
        public override bool Equals(object zOther) => zOther is Color32 c && Equals(c);
        public override int GetHashCode() => HashCode.Combine(r, g, b, a);
        public override string ToString() => "RGBA(" + r + ", " + g + ", " + b + ", " + a + ")";
    }
}

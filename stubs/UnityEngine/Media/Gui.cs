// Stand-in for the Unity engine (UnityEngine.Font/CharacterInfo, FontStyle, TextAnchor, GUILayout/GUIStyle): fonts and the
// debug immediate-mode GUI, which draws nothing here.
using System;

namespace UnityEngine
{
    public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public struct CharacterInfo
    {
        public int index;
        public Vector2 uvBottomLeft { get; set; }
        public Vector2 uvTopRight { get; set; }
    }

    public class Font : Object
    {
        public static event Action<Font> textureRebuilt;

        public CharacterInfo[] characterInfo { get; set; } = new CharacterInfo[0];

        // A dynamic font with no font file behind it: it has every printable character of the basic plane (no emoji).
        public bool HasCharacter(char zCharacter) => !char.IsControl(zCharacter) && !char.IsSurrogate(zCharacter);
    }

    public class GUIStyleState
    {
        public Color textColor { get; set; }
    }

    public class GUIStyle
    {
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public TextAnchor alignment { get; set; }
        public FontStyle fontStyle { get; set; }
        public int fontSize { get; set; }
    }

    public sealed class GUILayoutOption
    {
        internal readonly string kind;
        internal readonly float value;
        internal GUILayoutOption(string zKind, float zValue) { kind = zKind; value = zValue; }
    }

    public static class GUILayout
    {
        public static GUILayoutOption Width(float zWidth) => new GUILayoutOption("Width", zWidth);
        public static GUILayoutOption Height(float zHeight) => new GUILayoutOption("Height", zHeight);
        public static void Label(string zText, params GUILayoutOption[] zOptions) { }
        public static void Label(Texture zImage, params GUILayoutOption[] zOptions) { }
    }
}

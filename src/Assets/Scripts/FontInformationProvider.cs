/*
 * Reports whether a font has a glyph for a character; a null font gives false.
 */
using UnityEngine;

public class FontInformationProvider : SingletonMonoBehaviour<FontInformationProvider>
{
	public bool DoesFontContainCharacter(Font zFont, char zCharacter)
	{
		return zFont != null && zFont.HasCharacter(zCharacter);
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Allows us to replace one font with another depending on the locale currently in use
/// </summary>
public class LocalisationFontProvider : SingletonMonoBehaviour<LocalisationFontProvider>
{
	/// <summary>
	/// Serialisable classes allowing us to set up replacement for fonts that lack glyphs for a particular locale
	/// </summary>
	[System.Serializable]
	public class FontClass
    {       
		public Font font;							// Original font
		public Font broadSupportFont;				// Broader support font that is compatible for all locales
		public List<LocaleCode> localesDefaultingToBroad;	// List of locales that originally used font, but will now use broad
    }

	[SerializeField]
	private List<FontClass> fonts;

	// Resolve which font should be used given current locale	
	public Font GetCorrectFont(LocaleCode zLocaleCode, Font zCurrentFont)
    {
		// A font with no entry is returned unchanged.
		Font fontToUse = zCurrentFont;

		// First, identify the font in our serialisable classes corresponding to the font we have been given
		FontClass fontInfo = fonts.Find(p => p.font == zCurrentFont || p.broadSupportFont == zCurrentFont);

		// If we found a match, use the current locale to determine whether to replace the given font, otherwise return it unchanged
		if (fontInfo != null)
		{
			// The locale is looked up in the list and is not compared with the font.
			bool shouldUseBoadSupportFont = fontInfo.localesDefaultingToBroad.Contains(zLocaleCode);
			if (shouldUseBoadSupportFont)
			{
				fontToUse = fontInfo.broadSupportFont;
			}
			else
			{
				fontToUse = fontInfo.font;
			}
		}

		return fontToUse;
    }
}

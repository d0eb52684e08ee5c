/*
 * Chooses the app's locale and culture from what the device reports. Language and region codes
 * come either from the device plugin or from Unity's system language, and separate switches map
 * each source to a LocaleCode. DetermineCultureInfoForLanguageCode turns codes into a CultureInfo
 * through a chain of fallbacks. Unmatched input ends on the English fallback locale, which the
 * property below fixes at USA, and PackLocalisationFailMessage supplies the marker text used when
 * a string id cannot be found.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class LocalisationHelper
{
    private const string FAIL_MESSAGE_PREFIX = "!#! ";
    private const string FAIL_MESSAGE_SUFFIX = " !#!";
    
    private const string LOWERCASE_ENGLISH_LANGUAGE_CODE = "en";
    private const string LOWERCASE_FRENCH_LANGUAGE_CODE = "fr";
    private const string LOWERCASE_ITALIAN_LANGUAGE_CODE = "it";
    private const string LOWERCASE_GERMAN_LANGUAGE_CODE = "de";
    private const string LOWERCASE_SPANISH_LANGUAGE_CODE = "es";
    private const string LOWERCASE_POLISH_LANGUAGE_CODE = "pl";
    private const string LOWERCASE_PORTUGUESE_LANGUAGE_CODE = "pt";
    private const string LOWERCASE_RUSSIAN_LANGUAGE_CODE = "ru";
    private const string LOWERCASE_DANISH_LANGUAGE_CODE = "da";
    private const string LOWERCASE_FINNISH_LANGUAGE_CODE = "fi";
    private const string LOWERCASE_NORWEGIAN_LANGUAGE_CODE = "no";
    private const string LOWERCASE_NORWEGIAN_BOKMAL_LANGUAGE_CODE = "nb";
    private const string LOWERCASE_NORWEGIAN_NYNORSK_LANGUAGE_CODE = "nn";
    private const string LOWERCASE_SWEDISH_LANGUAGE_CODE = "sv";
    private const string LOWERCASE_DUTCH_LANGUAGE_CODE = "nl";
    private const string LOWERCASE_TURKISH_LANGUAGE_CODE = "tr";
    
    private const string LOWERCASE_GREAT_BRITAIN_REGION_CODE = "gb";
    private const string LOWERCASE_UNITED_STATES_REGION_CODE = "us";
    private const string LOWERCASE_SPAIN_REGION_CODE = "es";
    private const string LOWERCASE_MEXICO_REGION_CODE = "mx";
    private const string LOWERCASE_LATIN_AMERICA_REGION_CODE = "419";
    private const string LOWERCASE_PORTUGAL_REGION_CODE = "es";
    private const string LOWERCASE_BRAZIL_REGION_CODE = "br";
    private const string LOWERCASE_CANADA_REGION_CODE = "ca";
    private const string LOWERCASE_UNSPECIFIED_REGION_CODE = "";

    /// <summary>
    /// Used when the plugin returns no usable language code.
    /// </summary>
    private const string FALLBACK_LANGUAGE_CODE = LOWERCASE_ENGLISH_LANGUAGE_CODE;
    private const LocaleCode FALLBACK_ENGLISH_LOCALE_CODE_EDITOR = LocaleCode.GBR;

    public const LocaleCode FALLBACK_ENGLISH_LOCALE_CODE_PLAYER = LocaleCode.USA;
    

    /// <summary>
    /// Returns the player constant, so every fallback path in this class that reads this property
    /// resolves to USA.
    /// </summary>
    public static LocaleCode FALLBACK_ENGLISH_LOCALE_CODE
    {
        get
        {
            return FALLBACK_ENGLISH_LOCALE_CODE_PLAYER;
        }
    }
    
    
    
    /// <summary>
    /// Fills both outputs from the device plugin; a missing or one-character language code is
    /// replaced by "en" and the region cleared, so callers get a language of at least two
    /// characters.
    /// </summary>
    public static void DetectLanguageThroughPlugin(out string zLanguageCode, out string zRegionCode)
    {
        DeviceInfoPlugin.GetDeviceLanguageCode(out zLanguageCode, out zRegionCode);

        //The spec for the Language code comes from ISO_639-1code, where 2 characters must be returned. 
        if (string.IsNullOrEmpty(zLanguageCode) || zLanguageCode.Length < 2)
        {
            zLanguageCode = FALLBACK_LANGUAGE_CODE;
            zRegionCode = null;
        }
    }

    public static SystemLanguage DetectLanguageThroughUnity()
    {
        return Application.systemLanguage;
    }

    /// <summary>
    /// Maps language and optional region codes to a LocaleCode. Examples: ("EN","GB") gives GBR,
    /// ("en","AU") gives the English fallback, and ("xx","yy") gives the English fallback too.
    /// </summary>
    public static LocaleCode DetermineLocaleForLanguageCode(string zLanguageCode, string zRegionCode = null)
    {
        if (String.IsNullOrEmpty(zLanguageCode))
        {
            return FALLBACK_ENGLISH_LOCALE_CODE;
        }
        
        // Lowercasing lets device codes such as "FR" or "Fr" match the lowercase constants.
        string lowercaseLanguageCode = zLanguageCode.ToLowerInvariant();
        
        string lowercaseRegionCode = null;
        if (!string.IsNullOrEmpty(zRegionCode))
        {
            lowercaseRegionCode = zRegionCode.ToLowerInvariant();
        }
        else
        {
            // Using the empty constant rather than null lets the switch compare against
            // LOWERCASE_UNSPECIFIED_REGION_CODE directly.
            lowercaseRegionCode = LOWERCASE_UNSPECIFIED_REGION_CODE;
        }
        
        switch (lowercaseLanguageCode)
        {
            // Only gb and us pick a specific English locale; any other or missing region uses the
            // fallback property.
            case LOWERCASE_ENGLISH_LANGUAGE_CODE:
                if (lowercaseRegionCode == LOWERCASE_GREAT_BRITAIN_REGION_CODE)
                {
                    return LocaleCode.GBR;
                }
                else if (lowercaseRegionCode == LOWERCASE_UNITED_STATES_REGION_CODE)
                {
                    return LocaleCode.USA;
                }
                else if (lowercaseRegionCode == LOWERCASE_UNSPECIFIED_REGION_CODE)
                {
                    //We have a fallback locale to grab
                    return FALLBACK_ENGLISH_LOCALE_CODE;
                }
                else
                {
                    return FALLBACK_ENGLISH_LOCALE_CODE;
                }
            
            case LOWERCASE_FRENCH_LANGUAGE_CODE:
                // Only the ca region selects Canadian French; every other region, including none,
                // gives FRANCE.
                if (lowercaseRegionCode == LOWERCASE_CANADA_REGION_CODE)
                {
                    return LocaleCode.FRENCH_CANADA;
                }
                else
                {
                    return LocaleCode.FRANCE;
                }
            
            case LOWERCASE_ITALIAN_LANGUAGE_CODE:
                return LocaleCode.ITALY;
            
            case LOWERCASE_GERMAN_LANGUAGE_CODE:
                return LocaleCode.GERMANY;
            
            case LOWERCASE_SPANISH_LANGUAGE_CODE:
                // mx, 419 and us select MEXICO; no region or es selects SPAIN; any other region,
                // such as ar, also lands on MEXICO.
                if (lowercaseRegionCode == LOWERCASE_MEXICO_REGION_CODE || 
                    lowercaseRegionCode == LOWERCASE_LATIN_AMERICA_REGION_CODE || 
                    lowercaseRegionCode == LOWERCASE_UNITED_STATES_REGION_CODE)
                {
                    return LocaleCode.MEXICO;
                }
                else if (lowercaseRegionCode == LOWERCASE_UNSPECIFIED_REGION_CODE || 
                    lowercaseRegionCode == LOWERCASE_SPAIN_REGION_CODE)
                {
                    return LocaleCode.SPAIN;
                }
                else
                {
                    return LocaleCode.MEXICO;
                }
            
            case LOWERCASE_POLISH_LANGUAGE_CODE:
                return LocaleCode.POLAND;
            
            case LOWERCASE_PORTUGUESE_LANGUAGE_CODE:
             // Only br selects BRAZIL; every other region, including none, resolves to PORTUGAL.
             if (lowercaseRegionCode == LOWERCASE_BRAZIL_REGION_CODE)
             {
                 return LocaleCode.BRAZIL;
             }
             else if (lowercaseRegionCode == LOWERCASE_UNSPECIFIED_REGION_CODE ||
                 lowercaseRegionCode == LOWERCASE_PORTUGAL_REGION_CODE)
             {
                 return LocaleCode.PORTUGAL;
             }
             else
             {
                 return LocaleCode.PORTUGAL;
             }
            
            case LOWERCASE_RUSSIAN_LANGUAGE_CODE:
                return LocaleCode.RUSSIA;

            case LOWERCASE_DANISH_LANGUAGE_CODE:
                return LocaleCode.DENMARK;
            
            case LOWERCASE_FINNISH_LANGUAGE_CODE:
                return LocaleCode.FINLAND;
            
            // Generic, Bokmål and Nynorsk codes all share the NORWAY locale.
            case LOWERCASE_NORWEGIAN_LANGUAGE_CODE:
            case LOWERCASE_NORWEGIAN_BOKMAL_LANGUAGE_CODE:
            case LOWERCASE_NORWEGIAN_NYNORSK_LANGUAGE_CODE:
                return LocaleCode.NORWAY;
            
            case LOWERCASE_SWEDISH_LANGUAGE_CODE:
                return LocaleCode.SWEDEN;
            
            case LOWERCASE_DUTCH_LANGUAGE_CODE:
                return LocaleCode.NETHERLANDS;

            case LOWERCASE_TURKISH_LANGUAGE_CODE:
                return LocaleCode.TURKEY;
            
            // Any language not listed, e.g. ja, resolves to the English fallback.
            default:
                return FALLBACK_ENGLISH_LOCALE_CODE;
        }
    }

    /// <summary>
    /// Builds a CultureInfo by trying broader and broader names until one is accepted:
    /// language-region, language alone, the installed UI culture, plain English, and finally the
    /// invariant culture, so the result is never null.
    /// </summary>
    public static CultureInfo DetermineCultureInfoForLanguageCode(string zLanguageCode, string zRegionCode = null)
    {
        CultureInfo culturalInfo;

        if (!string.IsNullOrEmpty(zRegionCode))
        {
            // Example: ("pt","BR") tries "pt-BR" first; if that name is rejected, the
            // language-only "pt" is tried next.
            string cultureDefinitionString = zLanguageCode + '-' + zRegionCode;

            culturalInfo = SafelyGetCultureInfo(cultureDefinitionString);

            if (culturalInfo != null)
            {
                return culturalInfo;
            }
        }

        //Fallback to just the language culture
        culturalInfo = SafelyGetCultureInfo(zLanguageCode);

        if (culturalInfo != null)
        {
            return culturalInfo;
        }

        //Fallback to the installed UI Culture
        culturalInfo = CultureInfo.InstalledUICulture;

        // The name check skips an installed UI culture that is itself the invariant culture, whose
        // name is empty, so the English step still gets a chance.
        if (culturalInfo != null && string.IsNullOrEmpty(culturalInfo.Name) == false)
        {
            return culturalInfo;
        }

        //Fallback to the English culture
        culturalInfo = SafelyGetCultureInfo(LOWERCASE_ENGLISH_LANGUAGE_CODE);

        if (culturalInfo != null)
        {
            // English is tried before the invariant culture, which is the last resort and needs no
            // lookup.
            return culturalInfo;
        }

        //Fallback to Invariant Culture
        return CultureInfo.InvariantCulture;
    }


    /// <summary>
    /// Wraps the CultureInfo constructor so that any exception from an unknown, malformed or null
    /// name becomes a null result, letting the caller move on to its next fallback.
    /// </summary>
    private static CultureInfo SafelyGetCultureInfo(string zLanguageString)
    {
        try
        {
            CultureInfo culturalInfo = new CultureInfo(zLanguageString);
            return culturalInfo;
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Unity reports only a language, so Spanish and Portuguese map to SPAIN and PORTUGAL with no
    /// regional variant, and English plus every unlisted language use the English fallback.
    /// </summary>
    public static LocaleCode DetermineLocaleForUnityLanguage(SystemLanguage zLanguage)
    {
        switch (zLanguage)
        {
            case SystemLanguage.French:
                return LocaleCode.FRANCE;

            case SystemLanguage.Italian:
                return LocaleCode.ITALY;

            case SystemLanguage.German:
                return LocaleCode.GERMANY;

            case SystemLanguage.Spanish:
                return LocaleCode.SPAIN;

            case SystemLanguage.Polish:
                return LocaleCode.POLAND;

            case SystemLanguage.Portuguese:
                return LocaleCode.PORTUGAL;

            case SystemLanguage.Russian:
                return LocaleCode.RUSSIA;

            case SystemLanguage.Danish:
                return LocaleCode.DENMARK;

            case SystemLanguage.Finnish:
                return LocaleCode.FINLAND;

            case SystemLanguage.Norwegian:
                return LocaleCode.NORWAY;

            case SystemLanguage.Swedish:
                return LocaleCode.SWEDEN;

            case SystemLanguage.Dutch:
                return LocaleCode.NETHERLANDS;

            case SystemLanguage.Turkish:
                return LocaleCode.TURKEY;

            case SystemLanguage.English:
                //no particular way to tell UK from US.
                return FALLBACK_ENGLISH_LOCALE_CODE;

            default:
                return FALLBACK_ENGLISH_LOCALE_CODE;
        }
    }

    /// <summary>
    /// Passes only a language code, so the region step of DetermineCultureInfoForLanguageCode is
    /// skipped and the lookup starts from the bare language name.
    /// </summary>
    public static CultureInfo DetermineCultureInfoForUnityLanguage(SystemLanguage zLanguage)
    {
        switch (zLanguage)
        {
            case SystemLanguage.French:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_FRENCH_LANGUAGE_CODE);

            case SystemLanguage.Italian:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_ITALIAN_LANGUAGE_CODE);

            case SystemLanguage.German:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_GERMAN_LANGUAGE_CODE);

            case SystemLanguage.Spanish:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_SPANISH_LANGUAGE_CODE);

            case SystemLanguage.Polish:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_POLISH_LANGUAGE_CODE);

            case SystemLanguage.Portuguese:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_PORTUGUESE_LANGUAGE_CODE);

            case SystemLanguage.Russian:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_RUSSIAN_LANGUAGE_CODE);

            case SystemLanguage.Danish:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_DANISH_LANGUAGE_CODE);

            case SystemLanguage.Finnish:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_FINNISH_LANGUAGE_CODE);

            case SystemLanguage.Norwegian:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_NORWEGIAN_LANGUAGE_CODE);

            case SystemLanguage.Swedish:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_SWEDISH_LANGUAGE_CODE);

            case SystemLanguage.Dutch:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_DUTCH_LANGUAGE_CODE);

            case SystemLanguage.Turkish:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_TURKISH_LANGUAGE_CODE);

            case SystemLanguage.English:
                //US vs UK can't be distinguished through unity.
                return DetermineCultureInfoForLanguageCode(LOWERCASE_ENGLISH_LANGUAGE_CODE);

            default:
                return DetermineCultureInfoForLanguageCode(LOWERCASE_ENGLISH_LANGUAGE_CODE);
        }
    }


    /// <summary>
    /// Example: "X" becomes "!#! X !#!".
    /// </summary>
    public static string PackLocalisationFailMessage(string zFailMessage)
    {
        return FAIL_MESSAGE_PREFIX + zFailMessage + FAIL_MESSAGE_SUFFIX;
    }
}

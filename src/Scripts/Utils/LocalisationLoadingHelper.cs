/*
 * Finds the raw text of a locale's data file in Unity Resources. The locale is turned into a file
 * suffix and the suffix into a name under the Localisation folder. The loaded TextAsset's text is
 * returned, or null with an error logged when nothing is found there.
 */
using UnityEngine;

public static class LocalisationLoadingHelper
{
    public const string LOC_FILE_LOCATION_REL_TO_ASSETS = "/LocalisationData";

    public const string LOC_FILE_EXTENSION = ".loc";
    
    public static string LoadDataFileForLocale(LocaleCode zLocale, bool zAllowDebugPreview = false) 
    {
        return LoadDataFileForLocaleFromResources(zLocale, zAllowDebugPreview);
    }

    private static string LoadDataFileForLocaleFromResources(LocaleCode zLocale, bool zAllowDebugPreview)
    {
        string filePath = GetFileNameForLocale(zLocale, zAllowDebugPreview);

        // Example: BRAZIL builds the path "Localisation/appText_pt-BR.loc".
        string locFilePath = "Localisation/" + filePath;
        TextAsset locData = Resources.Load<TextAsset>(locFilePath);
        if (locData != null)
        {
            return locData.text;
        }
        else
        {
            UnityEngine.Debug.LogError("Localisation file was not found at " + locFilePath);
            // Null tells LocalisationDataHelper.LoadDataIntoCache to return early, so it adds no
            // entries.
            return null;
        }
    }
   

    private static string GetFileNameForLocale(LocaleCode zLocale, bool zAllowDebugPreview)
    {
        return "appText_" + GetFileSuffixForLocale(zLocale, zAllowDebugPreview) + LOC_FILE_EXTENSION;
    }

    private static string GetFileSuffixForLocale(LocaleCode zLocale, bool zAllowDebugPreview)
    {
        switch (zLocale)
        {
            // GBR alone gets a region-qualified English file; USA uses the plain en file.
            case LocaleCode.GBR:
                return "en-GB";

            case LocaleCode.USA:
                return "en";

            case LocaleCode.GERMANY:
                return "de";

            case LocaleCode.FRANCE:
                return "fr";

            case LocaleCode.SPAIN:
                return "es";

            case LocaleCode.ITALY:
                return "it";

            case LocaleCode.POLAND:
                return "pl";

            case LocaleCode.PORTUGAL:
                return "pt";

            case LocaleCode.RUSSIA:
                return "ru";

            case LocaleCode.BRAZIL:
                return "pt-BR";

            case LocaleCode.MEXICO:
                return "es-MX";

            case LocaleCode.DENMARK:
                return "da";

            case LocaleCode.FINLAND:
                return "fi";

            case LocaleCode.NORWAY:
                return "no";

            case LocaleCode.SWEDEN:
                return "sv";

            case LocaleCode.NETHERLANDS:
                return "nl";

            case LocaleCode.TURKEY:
                return "tr";

            case LocaleCode.FRENCH_CANADA:
                return "fr-CA";

            // Unlisted locales fall back to the enum member's name as the suffix, so their file
            // must be named after it.
            default:
                return zLocale.ToString();
        }
    }
}

using System.Globalization;

/// <summary>
/// This is the singleton manager that deals with all localisation at run-time.
/// </summary>
public class LocalisationManager : SingletonMonoBehaviour<LocalisationManager>
{
	// Current active locale
	private LocaleCode currentLocale;
	public LocaleCode CurrentLocale
	{
		get
		{
			return currentLocale;
		}
	}

	// Used to determine correct way to present numbers, dates and times for current locale
	private CultureInfo currentCultureInfo;
	public CultureInfo CurrentCultureInfo
	{
		get
		{
			return currentCultureInfo;
		}
	}

	// Incremented each time a load of localisation data is carried out.  Allows others to quickly determine whether they
	//	have the correct locale localised by comparing a count in their cache to a count in this manager
	private int currentDataLoadIdentifier = 0;
	/// <summary>
	/// Compared by LocalisedElement with its own copy to spot any reload, even when the locale has
	/// not changed.
	/// </summary>
	public int CurrentDataLoadIdentifier
	{
		get
		{
			return currentDataLoadIdentifier;
		}
	}

	/// <summary>
	/// False until the first locale is processed; elements enabled before then defer their refresh.
	/// </summary>
	public bool HasLoadedData
	{
		get
		{
			// Indicates whether any of our localised data has been loaded
			return currentDataCache != null;
		}
	}

	// Cache of localised data, by stringId, for current locale
	private LocalisationDataCache currentDataCache;

	// Cache of localised data, by stringId, for English (fallback to be checked when localised text does not exist for current locale)
	private LocalisationDataCache masterDataCache;

	// Automatically detect current locale
	public void DetectAndSetLanguage()
	{
		LocaleCode locale;
		CultureInfo cultureInfo;

		// Detect based on device settings
		DetectLanguage(out locale, out cultureInfo);

		// Data for the new locale is loaded here; the culture info still holds the old value until
		// the next line.
		ProcessNewLocale(locale);
		ProcessNewCultureInfo(cultureInfo);
	}

	// Manually set current locale
	public void SetLanguage(string zLanguageCode, string regionCode)
	{
		LocaleCode locale = LocalisationHelper.DetermineLocaleForLanguageCode(zLanguageCode, regionCode);
		CultureInfo cultureInfo = LocalisationHelper.DetermineCultureInfoForLanguageCode(zLanguageCode, regionCode);

		ProcessNewLocale(locale);
		ProcessNewCultureInfo(cultureInfo);
	}

	protected virtual void Update()
	{
	}

	// Get a localised string for the current locale
	public string GetLocalisedText(string zStringId)
	{
		// Empty or null ids return an empty string without touching the caches. Non-empty ids
		// require data to be loaded, since currentDataCache is used directly.
		if (!string.IsNullOrEmpty(zStringId))
		{
			// First check the current locale's data for the text relating to the given Id
			string text = currentDataCache.GetLocalisedText(zStringId);

			// Empty text counts as missing and falls through to English.
			if (!string.IsNullOrEmpty(text))
			{
				return text;
			}

			// Failing that, fall back to the master (English) data

			return masterDataCache.GetLocalisedText(zStringId);
		}
		else
		{
			return string.Empty;
		}
	}

	private void DetectLanguage(out LocaleCode zLocale, out CultureInfo zCultureInfo)
	{
		string languageCode;
		string regionCode;

		// Auto-detect based on device settings
		LocalisationHelper.DetectLanguageThroughPlugin(out languageCode, out regionCode);

		// Convert Unity/device language code into our one of our locale enums
		zLocale = LocalisationHelper.DetermineLocaleForLanguageCode(languageCode, regionCode);

		// Create Microsoft .NET "culture info" suitable for string parsing/conversion eg. to/from numerics etc
		zCultureInfo = LocalisationHelper.DetermineCultureInfoForLanguageCode(languageCode, regionCode);
	}

	// Culture info is changing - update ourselves
	private void ProcessNewCultureInfo(CultureInfo zCultureInfo)
	{
		currentCultureInfo = zCultureInfo;
	}

	// Locale is changing - update ourselves and reload the localised data
	private void ProcessNewLocale(LocaleCode zLocale)
	{
		currentLocale = zLocale;

		// This will reload stringId-text mappings for current locale, and also for reserve fallback checks
		LoadLocalisationDataForCurrentLocale();
	}

	private void LoadLocalisationDataForCurrentLocale()
	{
		// Fresh caches replace the old ones, so text cached from a previous load is never mixed
		// in.
		currentDataCache = new LocalisationDataCache();
		LocalisationDataHelper.LoadDataIntoCache(currentLocale, currentDataCache, true);

		masterDataCache = new LocalisationDataCache();
		LocalisationDataHelper.LoadDataIntoCache(LocalisationHelper.FALLBACK_ENGLISH_LOCALE_CODE, masterDataCache, true);

		// Incremented only after both caches are filled. Every load bumps it, so the first load
		// gives 1 and never matches an element's initial 0.
		++currentDataLoadIdentifier;
	}

	public string CapitaliseString(string zOriginalString)
    {
		// Use Unicode/Nihongo friendly upper bulk conversion
		return zOriginalString.ToUpper(currentCultureInfo);
    }

	/// <summary>
	/// Changes the locale but leaves the culture info as it was.
	/// </summary>
	public void DebugForceSetLocale(LocaleCode zLocaleCode)
	{
		ProcessNewLocale(zLocaleCode);
	}

	/// <summary>
	/// Reloads the same locale; bumping the identifier still makes every LocalisedElement refresh.
	/// </summary>
	public void DebugForceLoadFiles()
	{
		LoadLocalisationDataForCurrentLocale();
	}
}

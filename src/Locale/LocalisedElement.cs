using UnityEngine;

/// <summary>
/// Top parent to all components which expect localised text to be provided to them.
/// Each component derives from this class (or a subclass), so that it can build in
/// caching and listening for locale changes, so that it doesn't have to re-set itself
/// every frame to keep it in-sync with whatever locale is current.
/// </summary>
public abstract class LocalisedElement : MonoBehaviour
{
	private bool forceNextRefresh;
	private string stringIdLastRefresh;
	private LocaleCode localeLastRefresh;
	/// <summary>
	/// Starts at 0, which never equals a loaded identifier.
	/// </summary>
	private int dataLoadIdentifierLastRefresh;

	// Abstract properties that must be implemented by classes which derive from us
	public abstract string StringId { get; }
	protected abstract void HandleNewLocalisedText(string zLocalisedText);

	// Methods

	// Keep track of objects being enabled/disabled so that we can determine whether localisation has changed while they were disabled
	protected virtual void OnEnable()
	{
		LocalisationManager manager = LocalisationManager.Instance;
		if (manager != null && manager.HasLoadedData)
		{
			RefreshText();
		}
		else
		{
			// Without loaded data the refresh waits for Update. RefreshText would read the
			// manager's caches.
			forceNextRefresh = true;
		}
	}

	protected virtual void Update()
	{
		if (forceNextRefresh)
        {
			RefreshText();
			forceNextRefresh = false;
        }
		else
        {
			RefreshTextIfNeeded();
        }
	}

	// Handling cached results to ensure that each label is only refreshed once when the locale changes
	protected void RefreshTextIfNeeded()
	{
		bool refreshIsNeeded = CheckIfRefreshIsNeeded();
		if (refreshIsNeeded)
		{
			RefreshText();
		}
	}

	private bool CheckIfRefreshIsNeeded()
	{
		// Refresh whenever the localisation data has been reloaded
		bool failedLoad = LocalisationManager.Instance.CurrentDataLoadIdentifier != dataLoadIdentifierLastRefresh;

		// Return true if locale has changed, or if the stringId to be looked up is different
		bool localeChanged = LocalisationManager.Instance.CurrentLocale != localeLastRefresh;
		bool stringIdChanged = StringId != stringIdLastRefresh;

		return localeChanged || stringIdChanged  || failedLoad;
	}

	// Update label's localised text, based on input string's id
	protected void RefreshText()
	{
		// Read once, so the id recorded below is the one whose text was shown, even if StringId
		// changes in the handler.
		string stringId = StringId;
		string localisedText = LocalisationManager.Instance.GetLocalisedText(stringId);
		HandleNewLocalisedText(localisedText);

		// Recorded after the handler, so the stored state describes text that has already been
		// applied.
		dataLoadIdentifierLastRefresh = LocalisationManager.Instance.CurrentDataLoadIdentifier;
		localeLastRefresh = LocalisationManager.Instance.CurrentLocale;
		stringIdLastRefresh = stringId;
	}
}

using UnityEngine;

/// <summary>
/// Top level abstract class that all components which refresh in response to locale changes derive from
/// </summary>
public abstract class LocaleResponseElement : MonoBehaviour
{
	/// <summary>
	/// Set when enabled before the manager has data, so that Update refreshes on the next frame.
	/// </summary>
	private bool forceNextRefresh;
	private LocaleCode localeLastRefresh;

	// Protected function overridden by subclasses to set whatever property is relevant (text for a label, etc)
	protected abstract void HandleNewLocale(LocaleCode zLocale);

	// Methods

	// Keep track of objects being enabled/disabled so that we can determine whether localisation has changed while they were disabled
	protected virtual void OnEnable()
	{
		LocalisationManager manager = LocalisationManager.Instance;
		if (manager != null && manager.HasLoadedData)
		{
			Refresh();
		}
		else
		{
			forceNextRefresh = true;
		}
	}

	protected virtual void Update()
	{
		// Update assumes LocalisationManager.Instance exists by now, since both branches read it.
		if (forceNextRefresh)
        {
			Refresh();
			// Cleared after the forced refresh, so later frames only refresh when the locale
			// differs.
			forceNextRefresh = false;
        }
		else
        {
			RefreshIfNeeded();
        }
	}

	// Handling cached results to ensure that each element is only refreshed once when the locale changes
	protected void RefreshIfNeeded()
	{
		bool refreshIsNeeded = CheckIfRefreshIsNeeded();
		if (refreshIsNeeded)
		{
			Refresh();
		}
	}

	private bool CheckIfRefreshIsNeeded()
	{
		// Return true if locale has changed
		return LocalisationManager.Instance.CurrentLocale != localeLastRefresh;
	}

	// Record the current locale and let the subclass respond to it
	protected void Refresh()
	{
		// The locale is stored before the subclass runs, so HandleNewLocale sees the value that
		// was recorded.
		localeLastRefresh = LocalisationManager.Instance.CurrentLocale;

		// Allow the subclass to set whichever property is relevant to it
		HandleNewLocale(localeLastRefresh);
	}
}

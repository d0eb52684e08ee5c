/*
 * An on-screen localisation debug panel, toggled from a cheat menu entry, that shows the current
 * locale and data load identifier. Showing and Minimised are static flags. Update shows the open
 * panel when showing and not minimised, shows the collapsed panel when showing and minimised, and
 * shows neither when hidden. The buttons expand or collapse the panel, step the locale backwards
 * or forwards through the LocaleCode values with wraparound, and ask the localisation manager to
 * reload its files.
 */
using UnityEngine;
using System.Collections.Generic;
using SmartLocalization;
using System;

public class DebugLocalisationTool : MonoBehaviour
{
	public static bool Showing;
	/// <summary>
	/// Starts minimised, so turning the tool on first shows the collapsed panel.
	/// </summary>
	public static bool Minimised = true;

	[SerializeField]
	private GameObject openPanel;
	[SerializeField]
	private GameObject closedPanel;
	[SerializeField]
	private UILabel localeLabel;
	[SerializeField]
	private UILabel loadNumberLabel;
	[SerializeField]
	private GuiSimpleButtonView openButton;
	[SerializeField]
	private GuiSimpleButtonView closeButton;
	[SerializeField]
	private GuiSimpleButtonView prevLocaleButton;
	[SerializeField]
	private GuiSimpleButtonView nextLocaleButton;
	[SerializeField]
	private GuiSimpleButtonView reloadFilesButton;


	protected virtual void Awake()
	{
		// Registers a toggle at this menu path that reads and writes Showing through the static
		// accessors below.
		StaticCheatObject.RegisterBooleanToggleCheat("Localisation/Loc Tool", SetShowing, GetShowing);
		openButton.ButtonClickedEvent.RegisterListener(HandleOpenButtonClicked);
		closeButton.ButtonClickedEvent.RegisterListener(HandleCloseButtonClicked);
		prevLocaleButton.ButtonClickedEvent.RegisterListener(HandlePrevLocaleButtonClicked);
		nextLocaleButton.ButtonClickedEvent.RegisterListener(HandleNextLocaleButtonClicked);
		reloadFilesButton.ButtonClickedEvent.RegisterListener(HandleReloadFilesButtonClicked);
	}
	
	protected virtual void Update()
	{
		if(openPanel != null)
		{
			bool open = Showing && !Minimised;
			openPanel.EnsureActive(open);
		}

		if(closedPanel != null)
		{
			bool closed = Showing && Minimised;
			closedPanel.EnsureActive(closed);
		}

		if(Showing)
		{
			//display data
			RefreshDebugData();
		}
	}
	
	private void RefreshDebugData()
	{
		localeLabel.text = LocalisationManager.Instance.CurrentLocale.ToString();
		loadNumberLabel.text = LocalisationManager.Instance.CurrentDataLoadIdentifier.ToString();
	}

	private void HandleCloseButtonClicked()
	{
		Minimised = true;
	}

	private void HandleOpenButtonClicked()
	{
		Minimised = false;
	}

	private void HandleNextLocaleButtonClicked()
	{
		LocaleCode currentLocale = LocalisationManager.Instance.CurrentLocale;
		LocaleCode nextLocale = GetRelativeLocale(currentLocale, 1);
		LocalisationManager.Instance.DebugForceSetLocale(nextLocale);
	}

	private void HandlePrevLocaleButtonClicked()
	{
		LocaleCode currentLocale = LocalisationManager.Instance.CurrentLocale;
		LocaleCode prevLocale = GetRelativeLocale(currentLocale, -1);
		LocalisationManager.Instance.DebugForceSetLocale(prevLocale);
	}

	private void HandleReloadFilesButtonClicked()
	{
		LocalisationManager.Instance.DebugForceLoadFiles();
	}

	/// <summary>
	/// Steps through LocaleCode in the order Enum.GetValues returns, which is sorted by underlying
	/// value. An index past either end goes to the first or last value rather than taking a modulo.
	/// Example: with three values and the current at index 2, offset 1 gives 3, which is out of
	/// range, so index 0 is used.
	/// </summary>
	private LocaleCode GetRelativeLocale(LocaleCode zCurrentLocale, int zIndexOffset)
	{
		if(zIndexOffset == 0)
		{
			return zCurrentLocale;
		}

		var locales = Enum.GetValues(typeof(LocaleCode));
		List<int> values = new List<int>();
		foreach(var locale in locales)
		{
			values.Add((int)locale);
		}

		// IndexOf gives -1 for a value not in the list; offset 1 then picks the first locale and
		// offset -1 picks the last.
		int currentLocaleIndex = values.IndexOf((int)zCurrentLocale);
		int relativeIndex = currentLocaleIndex + zIndexOffset;

		if(relativeIndex >= 0 && relativeIndex < values.Count)
		{
			return (LocaleCode)values[relativeIndex];
		}

		int indexToUse = zIndexOffset > 0 ? 0 : values.Count - 1;
		return (LocaleCode)values[indexToUse];
	}

	private static void SetShowing(bool zValue)
	{
		Showing = zValue;
	}

	private static bool GetShowing()
	{
		return Showing;
	}
}

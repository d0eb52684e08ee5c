using UnityEngine;

/// <summary>
/// Label component that is set to a constant stringId which had been entered in a prefab (and can therefore not be customised)
/// </summary>
public class ConstantLocalisedLabel : LocalisedLabel
{
	[SerializeField]
	private string stringId;
	public override string StringId { get { return stringId; } }
}

/// <summary>
/// Label component that allows its stringId to be defaulted in a prefab, but overridden programmatically
/// </summary>
public class DynamicLocalisedLabel : LocalisedLabel
{
	private string stringId;
	public override string StringId { get { return stringId; } }

	[SerializeField]
	private string initialStringId;
	private bool shouldInitialiseStringId = true;

	/// <summary>
	/// The base Awake runs first and caches the UILabel before the string id is set.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		EnsureStringIdInitialised();
	}

	public void SetText(string zStringId)
	{
		stringId = zStringId;
		// Stops a later Awake overwriting an id set before Awake ran.
		shouldInitialiseStringId = false;
		// No refresh happens if the id and locale match the last refresh.
		RefreshTextIfNeeded();
	}

	private void EnsureStringIdInitialised()
	{
		if (shouldInitialiseStringId)
		{
			stringId = initialStringId;
			shouldInitialiseStringId = false;
		}
	}
}

[System.Serializable]
public class DynamicLocalisedLabelTabMo : GuiViewTabletMobileReference<DynamicLocalisedLabel>
{ }

/// <summary>
/// Top parent for label components, which inherit from LocalisedElement, but also act on the attached UILabel component
/// </summary>
public abstract class LocalisedLabel : LocalisedElement
{
	// Cached reference to the UILabel
	private UILabel cachedUILabel;
	public UIWidget Widget { get { return cachedUILabel; } }

	// Optional layout element, flagged as dirty whenever the text changes
	private GuiLayoutElement cachedLayoutElement;

	[SerializeField]
	private bool underline;

	// Caches reference to eg. UILabel component
	protected virtual void Awake()
	{
		cachedUILabel = GetComponent<UILabel>();
		if (cachedUILabel == null)
		{
			Debug.LogError("Localised Label has no UILabel " + gameObject.name);
		}

		cachedLayoutElement = GetComponent<GuiLayoutElement>();
	}

	// Sets the cached UILabel's 'text' property; subclasses may alter the text before calling this base version
	protected override void HandleNewLocalisedText(string zLocalisedText)
	{
		if (cachedUILabel != null)
		{
			// The font is checked on every text change, so a locale switch also swaps the font.
			EnsureFontCorrectForCurrentLocale();

			if (underline)
			{
				// NGUI underline markup around the whole text, applied after any slot substitution
				// by subclasses.
				zLocalisedText = "[u]" + zLocalisedText + "[/u]";
			}

			cachedUILabel.text = zLocalisedText;

			// The layout element is optional; layout is flagged only when one exists.
			if (cachedLayoutElement != null)
			{
				cachedLayoutElement.FlagAsDirtySinceLastLayout();
			}
		}
	}

	private void EnsureFontCorrectForCurrentLocale()
	{
		LocalisationFontProvider fontProvider = LocalisationFontProvider.Instance;
		if(cachedUILabel != null && fontProvider != null)
        {
			Font currentFont = cachedUILabel.trueTypeFont;

			Font correctFont = fontProvider.GetCorrectFont(LocalisationManager.Instance.CurrentLocale, currentFont);

			if (correctFont != currentFont)
            {
				cachedUILabel.trueTypeFont = correctFont;
			}
        }
	}
}

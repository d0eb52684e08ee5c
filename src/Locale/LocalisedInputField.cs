using UnityEngine;

/// <summary>
/// Input field whose default text is localised from a stringId entered in a prefab
/// </summary>
public class LocalisedInputField : LocalisedElement
{
	[SerializeField]
	private string defaultValueStringId;
	/// <summary>
	/// The localised text goes into the input's default text, not into what the user typed.
	/// </summary>
	public override string StringId { get { return defaultValueStringId; } }

	private UIInput cachedUIInput;

	public UIWidget Widget
	{
		get
		{
			if (cachedUIInput != null)
			{
				// The input's label; null when no UIInput was found.
				return cachedUIInput.label;
			}

			return null;
		}
	}

	// Cache references for quicker access later
	protected virtual void Awake()
	{
		cachedUIInput = GetComponent<UIInput>();
		if (cachedUIInput == null)
		{
			Debug.LogError("Localised Input Field has no UIInput " + gameObject.name);
		}
	}

	protected override void HandleNewLocalisedText(string zLocalisedText)
	{
		// Awake only logs a missing UIInput, so the reference may still be null here.
		if (cachedUIInput != null)
		{
			cachedUIInput.defaultText = zLocalisedText;
		}
	}
}

using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Allows for an in-string slot that can be assigned later to specify a dynamic content, which subsequently gets localised too
/// </summary>
public class SlottedDynamicLocalisedLabel : DynamicLocalisedLabel
{
	[SerializeField]
	private bool underlineSlotContent;

	// A dictionary of slot number to content mappings
	private Dictionary<int, string> slotContentMapping = new Dictionary<int, string>();

	// Allows components to specify a slot's contents
	public void SetSlotContent(int zSlotNumber, string zContent)
	{
		// Text is refreshed only when a slot is new or its content differs.
		if (slotContentMapping.ContainsKey(zSlotNumber))
		{
			if (slotContentMapping[zSlotNumber] != zContent)
			{
				slotContentMapping[zSlotNumber] = zContent;
				// RefreshText is called directly, since the id and locale are unchanged and
				// RefreshTextIfNeeded would skip the refresh.
				RefreshText();
			}
		}
		else
		{
			slotContentMapping.Add(zSlotNumber, zContent);
			RefreshText();
		}
	}

	public void ClearSlotContent(int zSlotNumber)
    {
		slotContentMapping.Remove(zSlotNumber);
		// Refreshes even if the slot was never set.
		RefreshText();
    }

	// Replaces slots in localised string with previously specified content
	protected override void HandleNewLocalisedText(string zLocalisedText)
	{
		foreach (KeyValuePair<int, string> kvp in slotContentMapping)
		{
			int slotNumber = kvp.Key;
			string slotContent = kvp.Value;

			if (ShouldUnderlineSlotContent(slotNumber))
			{
				slotContent = "[u]" + slotContent + "[/u]";
			}

			// Slot 2 becomes the marker "{2}".
			string slotNumberMarkup = '{' + slotNumber.ToString() + '}';

			// Every occurrence of the marker is replaced. Markers with no content stay in the
			// text.
			zLocalisedText = zLocalisedText.Replace(slotNumberMarkup, slotContent);
		}

		base.HandleNewLocalisedText(zLocalisedText);
	}

	private bool ShouldUnderlineSlotContent(int zSlotNumber)
	{
		// The slot number is ignored; every slot is underlined alike.
		return underlineSlotContent;
	}
}

[System.Serializable]
public class SlottedDynamicLocalisedLabelTabMo : GuiViewTabletMobileReference<SlottedDynamicLocalisedLabel>
{ }

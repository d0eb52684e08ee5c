/*
 * Answer card with a text label; SetText does nothing without a label, and clearing writes an
 * empty string.
 */
using UnityEngine;

public class FlickableTextAnswerView : FlickableAnswerView
{
	[SerializeField]
	private UILabel textLabel;

	public void SetText(string zText)
	{
		if (textLabel != null)
		{
			textLabel.text = zText;
		}
	}

	public void ClearTextLabel()
	{
		SetText(string.Empty);
	}
}

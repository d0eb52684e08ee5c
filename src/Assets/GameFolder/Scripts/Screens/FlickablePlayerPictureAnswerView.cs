/*
 * Answer card that also shows a player name; setting is skipped without a label, and clearing
 * writes an empty string.
 */
using UnityEngine;

public class FlickablePlayerPictureAnswerView : FlickablePictureAnswerView
{
	[SerializeField]
	private UILabel nameLabel;

	public void SetName(string zName)
	{
		if (nameLabel != null)
		{
			nameLabel.text = zName;
		}
	}

	public void ClearName()
	{
		SetName(string.Empty);
	}
}

/*
 * Shows the image-share lock state on a debug button. The label text comes from
 * DebugSocialShareLockdown, and the background switches between its starting color and
 * unlockedBgColor.
 */
using UnityEngine;

public class DebugSocialShareLockButtonView : GuiSimpleButtonView
{
	protected override void Awake()
	{
		base.Awake();
		this.originalBgColor = this.background.color;
	}

	public void RefreshView()
	{
		this.label.text = DebugSocialShareLockdown.DetermineLockButtonLabel();
		this.background.color = ((!DebugSocialShareLockdown.IsAllowedToShareImages) ? this.originalBgColor : this.unlockedBgColor);
	}

	[SerializeField]
	private UILabel label;

	[SerializeField]
	private UISprite background;

	private Color originalBgColor;

	[SerializeField]
	private Color unlockedBgColor = Color.white;
}

/*
 * Extends the button interaction view with a second manager driven by a toggle flag.
 * BeforeFirstRefresh caches the PRESSED targets through the base class, then the TOGGLE
 * transition's targets. RefreshView(bool) refreshes the pressed animation first, then the toggle
 * one. AutoUpdate returns false.
 */
using UnityEngine;
using System;

public class ButtonInteractionToggleView : ButtonInteractionView
{
	[SerializeField] public ButtonInteractionTargetObjectManager toggleTargetObjectManager	= new ButtonInteractionTargetObjectManager();

	public override bool AutoUpdate
	{
		get
		{
			return false;
		}
	}

	public void RefreshView( bool zIsToggled )
	{
		RefreshView();
		toggleTargetObjectManager.Refresh( zIsToggled );
	}

	public void ResetTargets()
	{
		// Resets only the toggle targets; the pressed targets are left as they are.
		toggleTargetObjectManager.ResetTargetObjects();
	}

	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		ButtonInteractionProfileData profileData = ButtonInteractionProfileHelper.GetProfile( chosenProfile );
		TransitionData data = profileData.transitionList.Find( x => x.type == TransitionData.eTransitionType.TOGGLE );
		toggleTargetObjectManager.BeforeFirstRefresh( data.targetList );
	}
}

[Serializable]
public class ButtonInteractionToggleViewTabMo : GuiViewTabletMobileReference<ButtonInteractionToggleView>
{
}

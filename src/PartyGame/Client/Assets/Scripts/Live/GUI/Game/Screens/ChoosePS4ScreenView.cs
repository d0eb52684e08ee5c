/*
 * Each refresh, updates the console buttons with the state's filter and shows their count in
 * brackets, for example "(3)" or "(0)". The container is cleared before the base
 * BeforeFirstRefresh runs.
 */
using UnityEngine;

public class ChoosePS4ScreenView : GuiTransitioningScreenView<ChoosePS4ScreenState>
{
    public override eGuiScreenType ScreenType { get { return eGuiScreenType.CHOOSE_PS4; } }

	[SerializeField] private UILabelTabMo numPS4Label;
	[SerializeField] private ChoosePS4ScreenButtonContainerViewTabMo buttonContainer;

    public override void BeforeFirstRefresh()
    {
		buttonContainer.Value.BeforeFirstRefresh();
        base.BeforeFirstRefresh();
    }

    public override void RefreshView(ChoosePS4ScreenState zScreenState)
	{
        RefreshPS4Area(zScreenState.Filter);
		base.RefreshView(zScreenState);
	}

	private void RefreshPS4Area(ChoosePS4ScreenState.ePS4SelectionFilter zFilter)
    {
		buttonContainer.Value.RefreshView(zFilter);
		int numPS4s = buttonContainer.Value.NumConsoles;
		bool showPS4s = numPS4s > 0;
		if (showPS4s == true)
		{
			SetNumPS4s(numPS4s);
		}
		else
		{
			SetNumPS4s(0);
		}
    }

	private void SetNumPS4s(int zNum)
	{
		numPS4Label.Value.text = "(" + zNum + ")";
	}
}

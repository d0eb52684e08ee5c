/*
 * Debug server setup screen view. Once the base class has done its own first-refresh setup, it
 * passes the first refresh on to its embedded setup area view.
 */
using UnityEngine;

public class DebugServerSetupScreenView : GuiTransitioningScreenView<DebugServerSetupState>
{
	public override eGuiScreenType ScreenType { get { return eGuiScreenType.DEBUG_SERVER_SETUP; } }

	[SerializeField]
	private DebugServerSetupAreaView setupView;
	
	public override void BeforeFirstRefresh()
	{
		base.BeforeFirstRefresh();
		// This runs after base.BeforeFirstRefresh, so the area view initialises only once the
		// screen itself has.
		setupView.BeforeFirstRefresh();
	}
	
	public override void AfterFirstRefresh()
	{
		base.AfterFirstRefresh();
	}

	public override void RefreshView(DebugServerSetupState zState)
	{
		base.RefreshView(zState);
	}
}

/*
 * Sets the options overlay's mode through its writable state, which the Writable property fetches
 * again from the StateManager singleton on every access.
 */
using UnityEngine;

public class OptionsOverlayController : GuiOverlayController
{
	private IWritableOptionsOverlayState Writable
	{
		get { 
			var retrieved = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.OPTIONS);
			return retrieved as IWritableOptionsOverlayState;
		}
	}

	public void DoSomething()
	{

	}

	public void ChangeMode(OptionsOverlayState.eMode zMode)
	{
		Writable.Mode = zMode;
	}
}

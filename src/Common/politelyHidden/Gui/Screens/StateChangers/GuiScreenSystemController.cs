/*
 * Changes screens in the GUI state held by the StateManager singleton and keeps a history of
 * visited screens for going back. Leaving a screen starts its outro with info naming the next
 * screen, configuration and transitions, and this happens only when the current screen is IN. A
 * new screen has its intro started and then becomes current. The static record flag decides
 * whether SetCurrentScreen pushes that screen onto the history: an exotic outro sets it and going
 * back clears it.
 */
using System;
using UnityEngine;

public class GuiScreenSystemController
{
	public GuiScreenSystemController() { }

    public void StartScreen(eGuiScreenType zScreenType)
    {
        ChangeScreenExoticIntro(zScreenType, eGuiScreenTransitionType.STANDARD_VANILLA);
    }

	public void CurrentScreenIntroTransitionFinished()
	{
		var writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableGuiState;
		IWritableTransitioningGuiScreenState transitioningState = writableState.CurrentScreen as IWritableTransitioningGuiScreenState;
		transitioningState.EndIntro();
	}

	public void ChangeScreenExoticOutro(eGuiScreenType zNewScreen, eGuiScreenTransitionType zTransitionType, eGuiScreenTransitionType zSubsequentTransitionType, GuiScreenInitialConfiguration zInitialConfiguration = null)
	{
		GuiScreenState currentState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen;
        // Sets record before the outro, so the next screen made current while the flag is still
        // true is recorded in the history.
        record = true;
		StartScreenOutro(zNewScreen, currentState, zTransitionType, zSubsequentTransitionType, zInitialConfiguration);
	}

	public void ChangeScreenExoticIntro(eGuiScreenType zNewScreenType, eGuiScreenTransitionType zTransitionType, GuiScreenInitialConfiguration zInitialConfig = null)
	{
		GuiScreenState newState = GuiScreenStateFactory.Build(zNewScreenType, zInitialConfig);
		StartIntro(newState as TransitioningGuiScreenState, zTransitionType, zInitialConfig);
	}

	public void ReturnToPreviousScreen()
	{
		var writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableGuiState;
		GuiScreenState currentState = writableState.CurrentScreen;
		// Refuses while the current screen is mid-transition; the check comes before the pop, so a
		// refused return leaves the history untouched.
		if ((currentState as TransitioningGuiScreenState).TransitionPhase != eTransitionPhase.IN)
			return;

		GUIScreenStateRecording screenInfo = writableState.PopPreviousScreen();
        record = false;

		StartScreenOutro(screenInfo.Type, currentState, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, screenInfo.Config);
	}

	public void ReturnToPreviousScreen(int zSteps)
	{
		var writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableGuiState;
		if ((writableState.CurrentScreen as TransitioningGuiScreenState).TransitionPhase != eTransitionPhase.IN)
			return;

		// Placeholder result: if zSteps is zero or negative the loop never pops and the outro
		// targets INITIAL with no configuration. With zSteps 2, two records are popped and the
		// second one is the destination.
		GUIScreenStateRecording screenInfo = new GUIScreenStateRecording(eGuiScreenType.INITIAL, null);

		for (int count = 0; count < zSteps; count++)
		{
			screenInfo = writableState.PopPreviousScreen();
		}

		GuiScreenState currentState = writableState.CurrentScreen;
        record = false;

		StartScreenOutro(screenInfo.Type, currentState, eGuiScreenTransitionType.STANDARD_VANILLA, eGuiScreenTransitionType.STANDARD_VANILLA, screenInfo.Config);
	}

	public GUIScreenStateRecording PeekScreen()
	{
		return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.PeekPreviousScreen();
	}

	public GUIScreenStateRecording PeekScreen(int zSteps)
	{
		return SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.PeekPreviousScreen(zSteps);
	}

	public bool ClearStackToScreen(eGuiScreenType zScreenType)
	{
		int steps = 0;
		bool found = false;
		// Walks back until a peek returns null or matches. Steps ends one past the match, so the
		// pop loop also removes the matched record: with peek 0 giving A and peek 1 giving the
		// sought B, steps becomes 2 and both are popped. Nothing is popped without a match.
		while (found==false && PeekScreen(steps)!=null)
		{
			if (PeekScreen(steps).Type == zScreenType)
			{
				found = true;
			}
			steps++;
		}
		if (found)
		{
			for (int i = 0; i < steps; i++)
				SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableGuiState.PopPreviousScreen();
		}
		return found;
	}

	private void StartScreenOutro(eGuiScreenType zNewScreen, GuiScreenState zCurrentState, eGuiScreenTransitionType zTransitionType, eGuiScreenTransitionType zSubsequentTransitionType, GuiScreenInitialConfiguration zInitialConfiguration=null)
	{
		TransitioningGuiScreenState transitioningState = zCurrentState as TransitioningGuiScreenState;
		// Only a screen fully IN can begin an outro; otherwise the request is dropped.
		if (transitioningState.TransitionPhase == eTransitionPhase.IN)
		{
			var constructionInfo = BuildScreenConstructionInfo(zNewScreen, zInitialConfiguration, zTransitionType, zSubsequentTransitionType);

			IWritableTransitioningGuiScreenState writableState = transitioningState;
			writableState.StartOutro(constructionInfo);
		}
		else
		{
        }
	}

	public void StartIntro(TransitioningGuiScreenState zNewState, eGuiScreenTransitionType zTransitionType, GuiScreenInitialConfiguration zConfig)
	{
		// The intro is started on the new state before it becomes current, with construction info
		// carrying only the transition type.
		var constructionInfo = BuildScreenConstructionInfo(zTransitionType);
		
		IWritableTransitioningGuiScreenState writableState = zNewState;
		writableState.StartIntro(constructionInfo);
        SetCurrentScreen(zNewState, zConfig);
	}

	private TransitioningGuiScreenState.ScreenConstructionInfo BuildScreenConstructionInfo(eGuiScreenType zNewScreen, GuiScreenInitialConfiguration zInitialConfiguration, eGuiScreenTransitionType zTransitionType, eGuiScreenTransitionType zSubsequentTransitionType)
	{
		return new TransitioningGuiScreenState.ScreenConstructionInfo()
		{
			screenType = zNewScreen, 
			initialConfig = zInitialConfiguration, 
			transitionType = zTransitionType, 
			subsequentTransitionType = zSubsequentTransitionType
		};
	}

	private TransitioningGuiScreenState.ScreenConstructionInfo BuildScreenConstructionInfo(eGuiScreenTransitionType zTransitionType)
	{
		return new TransitioningGuiScreenState.ScreenConstructionInfo()
		{
			transitionType = zTransitionType
		};
	}

	private void SetCurrentScreen(GuiScreenState zNewState, GuiScreenInitialConfiguration zConfig=null)
	{
        IWritableGuiState writableState = SingletonMonoBehaviour<StateManager>.Instance.AppState.WritableGuiState;
		writableState.CurrentScreen = zNewState;
        if (record)
        {
            writableState.RecordScreen(zNewState.ScreenType, zConfig);
        }
	}

    /// <summary>
    /// Static, so every instance of this class shares it; it keeps its last value until the next
    /// outro or return changes it.
    /// </summary>
    private static bool record = false;
}

/*
 * Runs the loading screen. Start shows only the first display, so the list must not be empty.
 * Update shows each display in list order for its ShownDuration. After durationBeforeStartLoading
 * seconds it begins loading the next scene with activation held back. Once the last display's time
 * is up and loading has begun, activation is allowed and the timer stops.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Rendering;

public class LoadingScreenWorker : MonoBehaviour 
{
	[SerializeField]
	private List<LoadingScreenDisplayData> displays;

	[SerializeField]
	private float durationBeforeStartLoading = 1f;

	private bool isLoadingScene;

	private int currentDisplayIndex;

	private float waitTimer;

	private bool canRunTimer;

	private AsyncOperation loadingScene;

    private float overallTimer;

    void Start ()
    {
		InitialiseDisplays();
		canRunTimer = true;
		isLoadingScene = false;
	}
	
	void Update ()
    {
		if (canRunTimer == true)
		{
			waitTimer += Time.deltaTime;
			LoadingScreenDisplayData currentData = displays[currentDisplayIndex];
			if (waitTimer >= currentData.ShownDuration)
			{
				TimerCompleted(currentData);
            }
		}

		overallTimer += Time.deltaTime;
		// isLoadingScene ensures the scene load starts only once.
		if (overallTimer >= durationBeforeStartLoading && isLoadingScene == false)
		{
			loadingScene = SceneManager.LoadSceneAsync("App-Master");
			loadingScene.allowSceneActivation = false;
			isLoadingScene = true;
		}
	}

	private void TimerCompleted(LoadingScreenDisplayData zCurrentDisplay)
	{
		waitTimer = 0f;
		// For example, with 3 displays at index 2, 3 > 3 is false, so the last display has been
		// reached.
		bool hasNext = displays.Count > (currentDisplayIndex + 1);

		if(hasNext == true)
		{
			displays[currentDisplayIndex + 1].Display.EnsureActive(true);
			zCurrentDisplay.Display.EnsureActive(false);
			currentDisplayIndex++;
		}
		else
		{
			if (loadingScene == null)
			{
				// Keeping waitTimer at the duration makes the next frame check again, so the last
				// display stays until loading has begun.
				waitTimer = zCurrentDisplay.ShownDuration;
				return;
			}
			canRunTimer = false;
			loadingScene.allowSceneActivation = true;
        }
	}

	private void InitialiseDisplays()
	{
		TurnOffAllDisplays();

		currentDisplayIndex = 0;
		displays[currentDisplayIndex].Display.EnsureActive(true);
	}

	private void TurnOffAllDisplays()
	{
		foreach (LoadingScreenDisplayData display in displays)
		{
			display.Display.EnsureActive(false);
		}
	}
}

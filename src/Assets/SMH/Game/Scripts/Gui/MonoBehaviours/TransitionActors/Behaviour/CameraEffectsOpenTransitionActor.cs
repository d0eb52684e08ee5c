/*
 * Opens the camera effects overlay once per transition run. Initialise finds the event processor
 * system and arms two flags. The first proportion update after that is swallowed, and the next
 * non-negative proportion sends a single open-overlay request.
 */
using UnityEngine;
using Sony.Zendavik.SassEventProcessing;
using Sony.Zendavik.TransitionEngine;
using JetBrains.Annotations;

public class CameraEffectsOpenTransitionActor : TransitionActor
{
	private EventProcessorSystem system;

	private bool fired = false;

	private bool skipInitialiseUpdate = true;
	public override void Initialise(bool zShow)
	{
		if (system == null)
		{
			system = FindObjectOfType<EventProcessorSystem>();
		}

		skipInitialiseUpdate = true;
		base.Initialise(zShow);

		fired = false;
	}

	protected override void HandleTransitionProportionChange(float zProportion)
	{
		if(skipInitialiseUpdate)
		{
			skipInitialiseUpdate = false;
			return;
		}

		if (fired)
		{
			return;
		}

		// A negative proportion leaves fired false, so the request is tried again on the next
		// update.
		if(zProportion < 0f)
		{
			return;
		}
		fired = true;

		system.ProcessRequest(new GuiOpenOverlayRequest(eGuiOverlayType.CAMERA_EFFECTS_PANEL, null));
	}

	protected override bool IsTargetNull()
	{
		return false;
	}
}

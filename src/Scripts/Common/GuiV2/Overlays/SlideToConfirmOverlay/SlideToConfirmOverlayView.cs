using System;
using System.Collections.Generic;
using UnityEngine;

public class SlideToConfirmOverlayView : GuiTransitioningOverlayView<SlideToConfirmOverlayState> {
	/// <summary>
	/// Serialized data for displaying the overlay at different positions for different screens.
	/// </summary>
	public class Config {
		public Vector2 widgetPos;
		public float delay;
		public Vector3 scale = Vector3.one; // target scale
	}

	/// <summary>
	/// Config for a screen that cascades from the standard SlideToConfirm
	/// </summary>
	[Serializable]
	public class PerScreenConfig : Config {
		public eGuiScreenType screenType;
	}

	/// <summary>
	/// Config for an overlay that cascades from the standard SlideToConfirm.
	/// </summary>
	[Serializable]
	public class PerOverlayConfig : Config {
		public eGuiOverlayType overlayType;
	}
		
	#region Overrides
	public override eGuiOverlayType OverlayType { get { return eGuiOverlayType.SLIDE_TO_CONFIRM; } }

	/// <summary>
	/// The construction is read from the overlay state container. OVERLAY uses the overlay view and
	/// per overlay configs, and every other type uses the screen view and per screen configs.
	/// </summary>
	public override void BeforeFirstRefresh() {
		base.BeforeFirstRefresh();

		SlideToConfirmOverlayState state = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.GetOverlayState(eGuiOverlayType.SLIDE_TO_CONFIRM) as SlideToConfirmOverlayState;
		FlickTutorialConstruction con = state.Construction;
		switch (con.type) {
			case (eFlickTutorialBackgroundType.OVERLAY):
				SetupVisualsForOverlay(con);
				break;
			default:
				SetupVisualsForScreen(con);
				break;
		}
	}

	/// <summary>
	/// Given a construction object, sets up the tutorial visuals to function with the
	/// screen. This is used for the flick tutorial.
	/// </summary>
	private void SetupVisualsForScreen(FlickTutorialConstruction zConstruction) {
		GuiScreenState screen = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen;
		eGuiScreenType screenType = screen.ScreenType;
		// This is the list entry itself. Configure writes scale and position into it, so those
		// values stay on the entry for later uses of the same screen.
		activationConfig = GetConfig(screenType);
		// The delay counts from setup.
		activationTimer = 0f;

		//ensure the target view is disabled.
		animatedConfigurableView.Deactivate();

		//configure it according to that screen.
		animatedConfigurableView.Configure(zConstruction, ref activationConfig);

		//also set the position of its transform immediately. Here, we configure the scale of the widget container.
		SetVisualPos(animatedConfigurableView, activationConfig);

		//also disable the other view for safety
		overlayAnimatedConfigurableView.Deactivate();
	}

	/// <summary>
	/// Sets up the flick tutorial's visual configurables for an overlay type parent. This adjusts it
	/// to fit the background type of the parent container, and normally does not set the pos or scale.
	/// </summary>
	private void SetupVisualsForOverlay(FlickTutorialConstruction zConstruction) {
		// When the type is OVERLAY, the construction must be a FlickTutorialOverlayConstruction.
		FlickTutorialOverlayConstruction con = zConstruction as FlickTutorialOverlayConstruction;
		activationConfig = GetOverlayConfig(con.overlayType);
		activationTimer = 0f;

		//ensure the target view is disabled.
		overlayAnimatedConfigurableView.Deactivate();

		//configure it according to the construction and reference transform
		overlayAnimatedConfigurableView.Configure(zConstruction, ref activationConfig);

		//also set the position of its transform immediately. Here, we configure the scale of the widget container.
		SetVisualPos(overlayAnimatedConfigurableView, activationConfig);

		//presumably not needed, but disable the other model.
		animatedConfigurableView.Deactivate();
	}


	/// <summary>
	/// Activation happens once, on the refresh where the timer first passes the delay. Clearing the
	/// config afterwards makes later refreshes return early. The config's runtime type picks which
	/// view to activate.
	/// </summary>
	public override void RefreshView(SlideToConfirmOverlayState zOverlayState) {
		base.RefreshView(zOverlayState);

		//controls delay of the animation so that it happens after, say, a screen has a chance to animate. This is best done in setup, rather than a coroutine, because of the nature of the class...
		if (activationConfig == null) {
			return;
		} 

		float newTimer = activationTimer + Time.deltaTime;
		// With delay 0.5, a timer at 0.48 plus deltaTime 0.033 reaches 0.513 and fires. With delay
		// 0, the first refresh with nonzero deltaTime fires.
		if(activationTimer <= activationConfig.delay && newTimer > activationConfig.delay){
			if (activationConfig is PerScreenConfig) {
				animatedConfigurableView.Activate();
			} else if (activationConfig is PerOverlayConfig) {
				overlayAnimatedConfigurableView.Activate();
			}
			activationConfig = null;
		}
		activationTimer = newTimer;
	}
		
	#endregion

	#region Editor Variables
	/**
	  *	These configs basically set the positions and scales for the views at launch, scaled
	  * appropriately for each different in game screen. These scales and positions are desired positions,
	  * config are read from at the end of the transition into the screen.
	  */
	[SerializeField]
	protected List<PerScreenConfig> screenConfigs;


	/***
	  * These configs basically set the positions and scales for the views at launch, when the views are parented into the controller overlay.
	  * These scales and positions are desired positions, config are read from at the beginning of the transition into the overlay.
	  */
	[SerializeField]
	protected List<PerOverlayConfig> overlayConfigs;


	/// <summary>
	/// The view that houses the flickable card and text, used for the case of configuring the flick tutorial from a screen.
	/// This is usually a CameraOverlay or something.
	/// </summary>
	[SerializeField]
	private SlideToConfirmConfigurableAnimatedTutorialView animatedConfigurableView;

	/// <summary>
	/// The view that houses the flickable card and text, used for the case of configuring the flick tutorial from an overlay. 
	/// Generally you will choose this when the framing anim view is parented into another overlay, rather than another screen.
	/// </summary>
	[SerializeField]
	private SlideToConfirmConfigurableAnimatedTutorialView overlayAnimatedConfigurableView;

	/// <summary>
	/// The card pose target. Only used so that in the editor it is easy to calculate the positions of 
	/// different screens' polaroids.
	/// </summary>
	[SerializeField]
	private UIWidget cardWidget;
	#endregion

	#region Local Variables
	private Config activationConfig;
	private float activationTimer = 0;
	#endregion

	/// <summary>
	/// The config is applied straight to the transform, and widgetPos lands with z at 0.
	/// </summary>
	private void SetVisualPos(SlideToConfirmConfigurableAnimatedTutorialView zView, Config zConfig){
		zView.transform.localPosition = zConfig.widgetPos;
		zView.transform.localScale = zConfig.scale;
	}

	/// <summary>
	/// The last matching entry wins, and the first entry is used when none match. The list must
	/// hold at least one entry.
	/// </summary>
	private PerScreenConfig GetConfig(eGuiScreenType zType){
		PerScreenConfig config = screenConfigs[0];
		foreach (PerScreenConfig cfg in screenConfigs) {
			if (cfg.screenType == zType) {
				config = cfg;
			}
		}
		return config;
	}

	/// <summary>
	/// The last matching entry wins, and the first entry is used when none match. The list must
	/// hold at least one entry.
	/// </summary>
	private PerOverlayConfig GetOverlayConfig(eGuiOverlayType zType){
		PerOverlayConfig config = overlayConfigs[0];
		foreach (PerOverlayConfig cfg in overlayConfigs) {
			if (cfg.overlayType == zType) {
				config = cfg;
			}
		}
		return config;
	}
}

using System;
using UnityEngine;

public class SlideToConfirmConfigurableAnimatedTutorialView : SlideToConfirmAnimatedTutorialView {
	#region Editor Variables
	[SerializeField]
	private GameObject cardBg;

	[SerializeField]
	private GameObject polaroidBg;

	[SerializeField]
	private GameObject feedBg;

	[SerializeField]
	private GameObject clippingBg;

	[SerializeField]
	private UIWidget containerWidget;
	#endregion

	#region Public Methods
	public override void Activate() {
		base.Activate();
		// The container's colour is white while active and clear once deactivated.
		containerWidget.color = Color.white;
	}

	public override void Deactivate() {
		base.Deactivate();
		containerWidget.color = Color.clear;

	}

	/// <summary>
	/// Configure the provided view with per construction adjustments specified by the developer.
	/// BG Type, position and scale.
	/// If the position manipulation is specified, the provided config object will have its position calculated 
	/// and set appropriately, for use when configuring the config scale and positions.
	/// </summary>
	public void Configure(FlickTutorialConstruction zConstruction, ref SlideToConfirmOverlayView.Config zConfig) {

		// Only the background matching the type is shown. Any other type, such as OVERLAY, hides
		// all four.
		if (zConstruction.manipulateBG) {
			eFlickTutorialBackgroundType type = zConstruction.type;
			cardBg.EnsureActive(type == eFlickTutorialBackgroundType.CARD);
			polaroidBg.EnsureActive(type == eFlickTutorialBackgroundType.POLAROID);
			feedBg.EnsureActive(type == eFlickTutorialBackgroundType.FEED);
			clippingBg.EnsureActive(type == eFlickTutorialBackgroundType.CLIPPING);
		}

		if (zConstruction.manipulateScale) {
			// Scale is construction size over container size. For example 400x200 into a 200x100
			// container gives (2, 2, 1). Container width and height must be nonzero.
			float xScale = zConstruction.width / (float)containerWidget.width;
			float yScale = zConstruction.height / (float)containerWidget.height;
			var scale = new Vector3(xScale, yScale, 1);
			zConfig.scale = scale;
		}

		// Without manipulatePos, the config keeps its serialized widgetPos.
		if (zConstruction.manipulatePos) {
			zConfig.widgetPos = zConstruction.pos;			
		}
	}
	#endregion
}

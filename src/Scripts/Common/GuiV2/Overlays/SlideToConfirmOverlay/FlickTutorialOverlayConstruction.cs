using UnityEngine;

/// <summary>
/// Construction object for building a flick tutorial on screens which
/// are shielded behind overlays. They must have an orthographic view to work.
/// </summary>
public class FlickTutorialOverlayConstruction : FlickTutorialConstruction {
	/// <summary>
	/// Chooses the per overlay config when the construction type is OVERLAY.
	/// </summary>
	public eGuiOverlayType overlayType;
}

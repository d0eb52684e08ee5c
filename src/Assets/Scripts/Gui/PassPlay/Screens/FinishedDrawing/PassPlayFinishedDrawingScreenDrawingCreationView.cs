/*
 * Shows the finished pass-and-play drawing and fades overlays as the user zooms in and out. The
 * texture is fetched from DebugTextureProvider only when the drawing ID is non-empty and differs
 * from the one shown. The zoom state is tracked so that fadeOut starts once zoom goes above 1 and
 * fadeIn starts once zoom returns to exactly 1. Both sequences advance by the frame delta only
 * when RefreshView runs.
 */
using UnityEngine;

public class PassPlayFinishedDrawingScreenDrawingCreationView : MonoBehaviour
{
	const float DESIRED_ZOOM = 1f;

	[SerializeField] UITexture completedChallengeTextureView;
	[SerializeField] GuiWidgetZoomableImageView zoomable;
	[SerializeField] GuiZoomingBackgroundAffectorView zoomBgAffector;
	[SerializeField] Sequence fadeOut;
	[SerializeField] Sequence fadeIn;

	eZoomedState zoomState = eZoomedState.OUT;

	string currentDrawingId;

	public void BeforeFirstRefresh()
	{
		zoomState = eZoomedState.OUT;
		zoomBgAffector.BeforeFirstRefresh();
	}

	public void RefreshView (PassPlayFinishedDrawingScreenState zScreenState)
	{
		// The background affector refreshes even when no pass-play game is active.
		zoomBgAffector.RefreshView();

		if (!StateManager.Instance.AppState.InPassPlayGame)
			return;

		PassPlayState passPlayState = StateManager.Instance.AppState.PassPlayState;
		string drawingId = passPlayState.CreationState.DrawingId;

		if (!string.IsNullOrEmpty(drawingId) && currentDrawingId != drawingId)
		{
			completedChallengeTextureView.mainTexture = DebugTextureProvider.Instance.GetTexture(drawingId).Texture;
			currentDrawingId = drawingId;
		}

		RefreshFadeSequences ();
	}

	private void RefreshFadeSequences()
	{
		// Each transition fires once, because zoomState flips as soon as a sequence begins.
		if(zoomable.DisplayedZoom > DESIRED_ZOOM && zoomState == eZoomedState.OUT)
		{
			fadeOut.Begin();
			zoomState = eZoomedState.IN;
		}
		else if(zoomable.DisplayedZoom == DESIRED_ZOOM && zoomState == eZoomedState.IN)
		{
			fadeIn.Begin();
			zoomState = eZoomedState.OUT;
		}
		if(fadeIn.IsRunning)
		{
			fadeIn.Advance(Time.deltaTime);
		}
		if(fadeOut.IsRunning)
		{
			fadeOut.Advance(Time.deltaTime);
		}
	}

	enum eZoomedState
	{
		IN,
		OUT
	}
}

/*
 * Shows a drawing creation's texture, choosing a thumbnail, a full-size texture or no texture from
 * a visibility setting. The view remembers the last state and visibility it loaded, so a repeated
 * refresh does no texture lookup. Textures come from the DebugTextureProvider singleton keyed by
 * the drawing's DrawingId. ClearTexture also removes the texture from that provider and moves the
 * visibility to not visible.
 */
using UnityEngine;



public class UgcDrawingCreationVisualsView : UgcBaseCreationVisualsView
{
	[SerializeField]
	private UITexture drawingTexture = null;
	
	/// <summary>
	/// Starts as NONE, so the first RefreshCreation with any other setting always loads.
	/// </summary>
	private eVisibilitySetting visibility = eVisibilitySetting.NONE;

	private UgcCompleteCreationState creationState = null;

	public void RefreshCreation(eUgcChallengeType zCreationType, UgcCompleteCreationState zCreationState, eVisibilitySetting zVisibility)
	{
		bool shouldShow = (zCreationType == eUgcChallengeType.DRAWING);

		this.gameObject.EnsureActive(shouldShow);

		// The GameObject is activated or deactivated first, but the texture only reloads when the
		// visibility or the state reference changes, even while the view is hidden.
		if(this.visibility != zVisibility || this.creationState != zCreationState)
		{
			this.visibility = zVisibility;
			this.creationState = zCreationState;

			// Non-drawing states cast to null, and RetrieveAndSetTexture then returns at once,
			// keeping the current texture.
			this.RetrieveAndSetTexture(zCreationState as UgcCompleteDrawingCreationState);
		}
	}

	public void RetrieveAndSetTextureIfMissing(UgcCompleteCreationState zCreationState, eVisibilitySetting zVisibility)
	{
		// Acts only while no texture is assigned, and adopts the given state and visibility before
		// loading.
		if(this.drawingTexture.mainTexture == null)
		{
			this.visibility = zVisibility;
			this.creationState = zCreationState;

			this.RetrieveAndSetTexture(zCreationState as UgcCompleteDrawingCreationState);
		}
	}

	private void RetrieveAndSetTexture(UgcCompleteDrawingCreationState zDrawingCreationState)
	{
		if(zDrawingCreationState == null)
		{
			return;
		}

		// Every setting not listed, CREATE_HUB_NOT_VISIBLE included, falls to the default branch
		// and clears the texture.
		switch(this.visibility)
		{
			case eVisibilitySetting.NONE:
			case eVisibilitySetting.INDIVIDUAL_VIEW_NOT_VISIBLE:
			default:
				drawingTexture.mainTexture = null;
				break;

			case eVisibilitySetting.CREATE_HUB_VISIBLE_THUMBNAIL:
			case eVisibilitySetting.INVIDIDUAL_VIEW_VISIBLE_THUMBNAIL:
				// Both thumbnail settings load the same thumbnail texture for the drawing id.
				Texture texture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetThumbnailTexture(zDrawingCreationState.DrawingId).Texture;
				this.drawingTexture.mainTexture = texture;
				break;
			case eVisibilitySetting.INDIVIDUAL_VIEW_VISIBLE_FULL_SIZE:
				texture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zDrawingCreationState.DrawingId).Texture;
				drawingTexture.mainTexture = texture;
				break;
		}
	}

	public void ResetVisibility()
	{
		visibility = eVisibilitySetting.INDIVIDUAL_VIEW_NOT_VISIBLE;
	}

	public void ClearTexture(UgcCompleteCreationState zCreationState)
	{
		UgcCompleteDrawingCreationState drawingCreationState = zCreationState as UgcCompleteDrawingCreationState;

		// Drops the provider's copy for this drawing, not only the reference held by the
		// UITexture.
		SingletonMonoBehaviour<DebugTextureProvider>.Instance.RemoveTexture(drawingCreationState.DrawingId, false);
		this.drawingTexture.mainTexture = null;

		// Set after clearing so the next RefreshCreation with a visible setting sees a change and
		// reloads.
		visibility = eVisibilitySetting.INDIVIDUAL_VIEW_NOT_VISIBLE;
	}

	public enum eVisibilitySetting
	{
		NONE = -1,
		CREATE_HUB_VISIBLE_THUMBNAIL,
		CREATE_HUB_NOT_VISIBLE,
		INDIVIDUAL_VIEW_VISIBLE_FULL_SIZE,
		INVIDIDUAL_VIEW_VISIBLE_THUMBNAIL,
		INDIVIDUAL_VIEW_NOT_VISIBLE,
	}
}

/*
 * Runs the shared photo screen: a flash effect, switching from the live feed to the captured
 * image, and a viewfinder slider. Subclasses supply how the captured texture is set, how it is
 * cleared and whether a photo has been taken. BeforeFirstRefresh shows the feed, hides the
 * captured image and forces the slider hidden. RefreshView swaps the containers on a capture and
 * keeps the slider visible only before a photo is taken and outside a transition.
 */
using UnityEngine;

/// <summary>
/// View where you can interact with the photo screen.
/// </summary>
public abstract class AbstractPhotoScreenMainFeedView : MonoBehaviour
{
	[SerializeField]
	private PhotoFlashEffect flash = null;
	[SerializeField]
	private GameObject feedContainer = null;
	[SerializeField]
	private GameObject capturedImageContainer = null;
	[SerializeField]
	private SlidingPanelView viewfinderVisual = null;

	protected WrappedEvent<GuiInputEventArgs> inputEvent = new WrappedEvent<GuiInputEventArgs>();
	
	public IListenableEvent<GuiInputEventArgs> InputEvent
	{
		get { return inputEvent; }
	}

	protected abstract void SetPhotoTexture(string zCapturedPhotoTextureId);

	protected abstract void ClearPhotoTexture();
	
	protected abstract bool CheckIfPhotoHasBeenTaken();

	public virtual void BeforeFirstRefresh()
	{
		flash.BeforeFirstRefresh();

		//Common views.
		feedContainer.EnsureActive(true);
		// The slider is initialised hidden rather than animated, so the screen does not open with
		// the slider playing out.
		capturedImageContainer.EnsureActive(false);

		//Common slider
		viewfinderVisual.RefreshView(zShouldBeVisible: false, zForceTransitionInitialise: true);
	}

	public virtual void RefreshView(bool zImageCapturedSinceLastRefresh, string zPolaroidTextureId, TransitioningGuiScreenState zState)
	{
		//Common views.
		RefreshFlashEffects(zImageCapturedSinceLastRefresh);

		// The texture is set before the captured container is shown, so the new image is in place
		// when that container appears.
		if (zImageCapturedSinceLastRefresh)
		{
			SetPhotoTexture(zPolaroidTextureId);

			//Common views.
			capturedImageContainer.EnsureActive(true);
			feedContainer.EnsureActive(false);
		}

		//Common slider
		var photoIsTaken = CheckIfPhotoHasBeenTaken();
		// For example, no photo and a screen not in transition gives a visible slider; a photo
		// taken, or the screen mid-transition without one, hides it.
		var midTransition = photoIsTaken == false && zState.IsMidTransition;
		viewfinderVisual.RefreshView(zShouldBeVisible: (!photoIsTaken && !midTransition));
	}

	/// <summary>
	/// Releases the captured photo texture through the subclass when the screen closes.
	/// </summary>
	public void LastRefresh()
	{
		ClearPhotoTexture();
	}

	private void RefreshFlashEffects(bool zCaptureSinceLastRefresh)
	{
		flash.RefreshView(zCaptureSinceLastRefresh);
	}
}

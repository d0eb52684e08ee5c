/*
 * Shows a shelved drawing as a background and foreground texture pair taken from
 * DebugTextureProvider, falling back to defaultTexture. A refresh prefers the shelved drawing's
 * ids, then keeps the last shown ids while the provider still has that background, and otherwise
 * shows the default. The displayed ids act as a cache, so a slot is reloaded only when its id
 * changes or its texture is null. Disabling the object resets to the default and clears the cache.
 */
using UnityEngine;


public class UgcShelvedDrawingCreationView : MonoBehaviour
{
	[SerializeField] private UITexture foregroundTexture;
	[SerializeField] private UITexture backgroundTexture;
	[SerializeField] private Texture defaultTexture;

	/// <summary>
	/// Both ids are null while the default image is shown and are compared with requested ids to
	/// skip reloads.
	/// </summary>
	private string displayedBackgroundId;
	private string displayedForegroundId;

	public void BeforeFirstRefresh()
	{
		DisplayDefaultImage();
	}

	public void RefreshView()
	{
		RefreshViewInternal();
	}

	private void RefreshViewInternal()
	{
		UgcShelvedCreationStateContainer shelvedCreations = SingletonMonoBehaviour<StateManager>.Instance.UGCState.ShelvedCreations;
		if (shelvedCreations.HasAShelvedDrawingCreation)
		{
			string backgroundId = shelvedCreations.ShelvedDrawingCreation.BackgroundImageState.TextureId;
			string foregroundId = shelvedCreations.ShelvedDrawingCreation.ForegroundImageState.TextureId;
			DisplayImages(backgroundId, foregroundId);
		}
		else if (SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(displayedBackgroundId))
		{
			DisplayImages(displayedBackgroundId, displayedForegroundId);
		}
		else
		{
			DisplayDefaultImage();
		}
	}

	private void DisplayImages(string zBackgroundID, string zForegroundID)
	{
		// Example: asking for background "a" twice with a texture already set skips the second
		// load. If the provider's Texture is null, GuaranteedGetTexture is tried as a second
		// source.
		if (zBackgroundID != displayedBackgroundId || backgroundTexture.mainTexture == null)
		{
			backgroundTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zBackgroundID).Texture;
			if (backgroundTexture.mainTexture == null)
			{
				backgroundTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zBackgroundID).GuaranteedGetTexture();
			}
			displayedBackgroundId = zBackgroundID;
		}
		if (zForegroundID != displayedForegroundId || foregroundTexture.mainTexture == null)
		{
			foregroundTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zForegroundID).Texture;
			if (foregroundTexture.mainTexture == null)
			{
				foregroundTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zForegroundID).GuaranteedGetTexture();
			}
			displayedForegroundId = zForegroundID;
		}
		// Shows the foreground whenever both images are displayed.
		GarvelinGameObjectExtensions.EnsureActive(foregroundTexture.gameObject, true);
	}

	/// <summary>
	/// Uses the same caching for the background alone and hides the foreground, leaving
	/// displayedForegroundId as it was.
	/// </summary>
	private void DisplayOnlyBackground(string zBackgroundID)
	{
		if (zBackgroundID != displayedBackgroundId || backgroundTexture.mainTexture == null)
		{
			backgroundTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zBackgroundID).Texture;
			if (backgroundTexture.mainTexture == null)
			{
				backgroundTexture.mainTexture = SingletonMonoBehaviour<DebugTextureProvider>.Instance.GetTexture(zBackgroundID).GuaranteedGetTexture();
			}
			displayedBackgroundId = zBackgroundID;
		}
		GarvelinGameObjectExtensions.EnsureActive(foregroundTexture.gameObject, false);
	}

	private void DisplayDefaultImage()
	{
		backgroundTexture.mainTexture = defaultTexture;
		foregroundTexture.mainTexture = defaultTexture;
		GarvelinGameObjectExtensions.EnsureActive(foregroundTexture.gameObject, false);
		// Clearing both ids makes the next DisplayImages reload both slots.
		displayedBackgroundId = null;
		displayedForegroundId = null;
	}

	protected virtual void OnDisable()
	{
		// Leaves the default image showing, not the last drawing, until the next refresh.
		DisplayDefaultImage();
	}

	public virtual void Deactivate()
	{
		GarvelinGameObjectExtensions.EnsureActive(gameObject, false);
	}

	public virtual void Activate()
	{
		GarvelinGameObjectExtensions.EnsureActive(gameObject, true);
	}
}

/*
 * Opens the native camera-roll picker and turns its result into CameraRollEventArgs raised on
 * CameraRollEvent. Plugin callbacks are attached just before the picker is shown and detached in
 * whichever callback fires, so listeners stay attached only while a picker is open. A picked
 * texture is stored in the DebugTextureProvider, and only the returned id travels in the event.
 */
using UnityEngine;

public class CameraRollWorker : MonoBehaviour
{
	protected WrappedEvent<CameraRollEventArgs> cameraRollEvent = new WrappedEvent<CameraRollEventArgs>();

	public IListenableEvent<CameraRollEventArgs> CameraRollEvent
	{
		get { return cameraRollEvent; }
	}

	public void SaveImageToCameraRoll(string zImageId)
	{
		CameraRollHelper.SaveImageToCameraRoll(zImageId);
	}

	public void OpenCameraRollPicker(Rect zPopoverScreenRect)
	{
		CameraRollPlugin.SetPopoverRect(zPopoverScreenRect);
		
		StartListeningForPluginEvents();
		
		CameraRollPlugin.ShowCameraRollPicker();
	}
	
	////////////////////////////
	//// RESPONDING TO Events
	////////////////////////////
	
	private void HandleCameraRollImagePicked(Texture2D zTexture)
	{
		// Detaching happens before the event is raised, so a listener that reopens the picker
		// during Trigger keeps its fresh subscription.
		StopListeningForPluginEvents();

		// The texture itself isn't passed on; listeners get only this id and fetch the image from
		// the provider.
		string imageId = SingletonMonoBehaviour<DebugTextureProvider>.Instance.StoreBitmapTexture(zTexture, false);

		cameraRollEvent.Trigger( new CameraRollImagePickedEventArgs(imageId));
	}

	private void HandleCameraRollImagePickAborted()
	{
		StopListeningForPluginEvents();

		cameraRollEvent.Trigger(new CameraRollImagePickAbortedEventArgs());
	}

	private void StartListeningForPluginEvents()
	{
		CameraRollPlugin.OnImagePicked += HandleCameraRollImagePicked;
		CameraRollPlugin.OnImagePickAborted += HandleCameraRollImagePickAborted;
	}

	private void StopListeningForPluginEvents()
	{
		CameraRollPlugin.OnImagePicked -= HandleCameraRollImagePicked;
		CameraRollPlugin.OnImagePickAborted -= HandleCameraRollImagePickAborted;
	}
}

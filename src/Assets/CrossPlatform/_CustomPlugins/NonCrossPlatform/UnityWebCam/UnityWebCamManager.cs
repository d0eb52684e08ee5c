/*
 * Owns the front and rear WebCamTexture objects and decides which camera plays, gated by a
 * camera-permission flag re-read on every frame. Start and each Update refresh canUseThisFrame. On
 * the first frame that permission exists, InitialiseCameras lists the devices, creates one texture
 * per direction and picks a supported facing direction. Play requests are queued and started on
 * the next Update, while stops act at once and also cancel a queued start. Each frame, the current
 * texture signals new camera images through CameraDidUpdateThisFrame. The textures are static
 * fields, so all instances share them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using SwrveUnity.Helpers;
using MelbeVel.Utils.Tracking;
using MelbeVel.Economy;

public class UnityWebCamManager : SingletonMonoBehaviour<UnityWebCamManager>
{	
	// Public property accessors

	public float CameraChangeWait { get { return cameraChangeWait; } }
	public float CameraTakePhotoWait { get { return cameraTakePhotoWait; } }
	public float CameraShutdownTimeLimit { get { return cameraShutdownTimeLimit; } }
	
	// Private member variables

	[SerializeField] private WebCamConfig frontWebCamConfig;
	[SerializeField] private WebCamConfig rearWebCamConfig;
	[SerializeField] private float cameraChangeWait;
	[SerializeField] private float cameraTakePhotoWait;
	[SerializeField] private float cameraShutdownTimeLimit;

	/// <summary>
	/// Holds the enabled state that was actually applied; it changes only when permission allowed
	/// the request, unlike enabledIntent, which records every request.
	/// </summary>
	private bool webCamEnabled;
	private bool enabledIntent;

	private const int FIXED_CAMERA_FRONT_FRAME_RATE = 15;
	private const int FIXED_CAMERA_REAR_FRAME_RATE = 30;
	
	private eCameraFacingDirection currentFacingDirection = eCameraFacingDirection.FRONT_FACING;

	/// <summary>
	/// Static, so the textures are shared beyond this instance, and SetWebcamTexture replaces them
	/// when initialisation runs.
	/// </summary>
	private static WebCamTexture frontFacingWebCamTexture;
	private static WebCamTexture rearFacingWebCamTexture;
	
	private bool EnabledIntent { get { return enabledIntent; } }
	
	private const int PRE_SLOT_ID = -1;
	
	private bool initialised;
	private bool canUseThisFrame;

	public IListenableEvent CameraDidUpdateThisFrame { get { return cameraDidUpdateThisFrame; } }
	private WrappedEvent cameraDidUpdateThisFrame = new WrappedEvent();
	
	public class UnityWebCamDevice
	{
		public WebCamDevice device;
		public eCameraFacingDirection direction;
	}
	
	/// <summary>
	/// Textures to Play on the next Update. EnsureWebCamIsPlaying adds to this list and stopping
	/// removes from it, so a stop issued before that Update cancels the start.
	/// </summary>
	private List<WebCamTexture> webCamTexturesToStartNextUpdate = new List<WebCamTexture>();
	
	private List<UnityWebCamDevice> webCamDevices = new List<UnityWebCamDevice>();
	
	// Editor hacks
	[SerializeField] private eWebCamEditorHacks hacks;
	public enum eWebCamEditorHacks
	{
		NO_HACKS,
		REAR_ONLY,
		FRONT_ONLY,
		NO_CAMERAS,
		FORCE_REAR,
		FORCE_FRONT,
		NO_PERMISSION,
	}
	
	// Unity methods
	
	protected virtual void Start()
	{
		// Permission must be read before InitialiseCameras, because every step there checks
		// CanUseWebcam, which only returns this cached flag.
		canUseThisFrame = GetCanUseWebcam();
		InitialiseCameras();

	}
	
	private void InitialiseCameras()
	{
		if(!CanUseWebcam ())
        {
            return;
        }

		// Stays false when permission was missing, so Update retries initialisation each frame
		// until it succeeds.
		initialised = true;

		CacheWebCamDevices();
				
		// One texture is built up front for each direction; a direction with no matching device
		// keeps whatever texture it already had.
		CreateWebCamTexture (eCameraFacingDirection.FRONT_FACING, frontWebCamConfig.Width, frontWebCamConfig.Height);
		CreateWebCamTexture (eCameraFacingDirection.REAR_FACING, rearWebCamConfig.Width, rearWebCamConfig.Height);
		
		StaticCheatObject.RegisterForCheat("Camera/Front CamStats", OutputWebCamTextureStats, frontFacingWebCamTexture);
		StaticCheatObject.RegisterForCheat("Camera/Rear CamStats", OutputWebCamTextureStats, rearFacingWebCamTexture);
		StaticCheatObject.RegisterForCheat("Camera/Front device stats", OutputFrontDeviceStats);
		StaticCheatObject.RegisterForCheat("Camera/Rear device stats", OutputRearDeviceStats);
		StaticCheatObject.RegisterForCheat("Camera/OutputCan", OutputCan);

		// Falls back to the rear camera if there is no front one; with no camera at all, the
		// direction stays FRONT_FACING.
		eCameraFacingDirection? supportedFacingDir = GetSupportedFacingDirection(currentFacingDirection);
		if(supportedFacingDir != null)
		{
			currentFacingDirection = (eCameraFacingDirection)supportedFacingDir;
		}
	}
		
	protected virtual void Update()
	{
		// Permission is re-read every frame, so revoking it makes every public call a no-op from
		// this frame on.
		canUseThisFrame = GetCanUseWebcam();

		if(!initialised)
        {
			InitialiseCameras();
			// Returning here defers pending starts and frame events to the Update after
			// initialisation.
			return;
		}
	
		// Without permission this returns early and leaves the queue intact for a later frame.
		ProcessPendingStartRequests ();

		if(!CanUseWebcam())
		{
			return;
		}
	
		WebCamTexture webCamTexture = GetWebCamTexture (currentFacingDirection);
		// didUpdateThisFrame is true only on frames where the camera produced a new image, so
		// listeners fire at the camera's rate rather than every frame.
		if(webCamTexture != null && webCamTexture.didUpdateThisFrame)
		{
			cameraDidUpdateThisFrame.Trigger();
		}
	}
	
	// Public functions

	public void SetWebCamEnabled(bool zWebCamEnabled)
	{
		// The request is recorded even when it cannot be applied; webCamEnabled below changes only
		// if permission allows.
		enabledIntent = zWebCamEnabled;

		bool canUse = CanUseWebcam();

		if(!canUse)
        {
            return;
        }

		if(zWebCamEnabled)
		{
			// Playing is deferred to the next Update through the queue, while stopping takes
			// effect immediately.
			EnsureWebCamIsPlaying(currentFacingDirection);
		}
		else
		{
			EnsureWebCamIsStopped(currentFacingDirection);
		}

		webCamEnabled = zWebCamEnabled;
	}
	
	public void SetFacingDirection(eCameraFacingDirection zNewFacingDirection)
	{
		if(!CanUseWebcam())
		{
			return;
		}
	
		// A missing camera is swapped for the opposite one. Example: current FRONT and requested
		// REAR with no rear device becomes FRONT, so nothing changes.
		if(!DoesWebcamExist(zNewFacingDirection))
		{
			switch(zNewFacingDirection)
			{
				case eCameraFacingDirection.REAR_FACING:
				{
					zNewFacingDirection = eCameraFacingDirection.FRONT_FACING;
				}
				break;
				
				case eCameraFacingDirection.FRONT_FACING:
				{
					zNewFacingDirection = eCameraFacingDirection.REAR_FACING;
				}
				break;
			}	
		}
		
		if(currentFacingDirection != zNewFacingDirection)
		{
			// The old feed stops this frame, while the new one is only queued and starts on the
			// next Update.
			EnsureWebCamIsStopped (currentFacingDirection);
            bool enable = webCamEnabled;
			if(enable)
			{

				EnsureWebCamIsPlaying (zNewFacingDirection);
			}
			else
			{
                // With the webcam disabled, the new direction is also stopped, which clears any
                // start already queued for it.
                EnsureWebCamIsStopped(zNewFacingDirection);
			}
			currentFacingDirection = zNewFacingDirection;
		}
	}
	
	public bool CanUseWebcam()
	{
		// Returns the flag cached in Start or Update instead of querying permission, so it can lag
		// a permission change by up to one frame.
		return canUseThisFrame;
	}

	private bool GetCanUseWebcam()
	{
		// Use needs both the app's camera permission state and a hacks setting other than
		// NO_PERMISSION.
		bool allowed = StateManager.Instance.PermissionsState.IsCameraAllowed;
		if(!allowed)
		{
			return false;
		}
		
		if(hacks == eWebCamEditorHacks.NO_PERMISSION)
		{
			return false;
		}
		
		return true;
	}

	public bool DoesWebcamExist(eCameraFacingDirection zFacingDirection)
	{
		if(!CanUseWebcam())
		{
			return false;
		}
	
		// Only devices listed by CacheWebCamDevices count, and that list is built when
		// initialisation succeeds.
		WebCamDevice? possibleWebCamDevice = FindWebCamDevice(zFacingDirection);		
		return possibleWebCamDevice != null;
	}
	
	public WebCamTexture GetWebCamTexture(eCameraFacingDirection zFacingDirection)
	{
		if(!CanUseWebcam())
		{
			return null;
		}
	
		// A missing direction returns the other direction's texture, so callers may receive the
		// opposite camera; the result is null when neither device is listed.
		eCameraFacingDirection? supportedFacingDir = GetSupportedFacingDirection(zFacingDirection);
		if(supportedFacingDir != null)
		{
			switch((eCameraFacingDirection)supportedFacingDir)
			{
				case eCameraFacingDirection.FRONT_FACING:
				{
					return frontFacingWebCamTexture;
				}
				
				case eCameraFacingDirection.REAR_FACING:
				{
					return rearFacingWebCamTexture;
				}
			}
		}
		
		return null;
	}
	
	public bool IsWebCamPlaying(eCameraFacingDirection zFacingDirection)
	{
		if(!CanUseWebcam())
		{
			return false;
		}
	
		WebCamTexture webCamTexture = GetWebCamTexture(zFacingDirection);
		
		if(webCamTexture == null)
		{
			return false;
		}
		
		return webCamTexture.isPlaying;	
	}

	public bool EnsureWebCamIsPlaying(eCameraFacingDirection zFacingDirection)
	{
		if(!CanUseWebcam())
		{
			return false;
		}
	
		if(!DoesWebcamExist(zFacingDirection))
		{
			return false;
		}
		
		return OnEnsureWebCamIsPlaying(zFacingDirection);
	}
	
	private bool OnEnsureWebCamIsPlaying(eCameraFacingDirection zFacingDirection)
	{
		try
		{
			WebCamTexture webCamTexture = GetWebCamTexture (zFacingDirection);
			if(webCamTexture != null)
			{
				if(webCamTexture.isPlaying)
				{
					return true;
				}
				
				// True means the start was accepted, not that the camera is already playing. A
				// texture queued twice is played once, because the second entry is skipped when
				// isPlaying is already true.
				webCamTexturesToStartNextUpdate.Add(webCamTexture);
                return true;
			}
		}
		catch (Exception)
		{
		}
        // Also reached when any step above throws, since exceptions are swallowed.
        return false;
	}
	
	public void EnsureWebCamIsStopped(eCameraFacingDirection zFacingDirection)
	{
		if(!CanUseWebcam())
		{
			return;
		}
	
		if(!DoesWebcamExist(zFacingDirection))
		{
			return;
		}
	
		OnEnsureWebcamIsStopped(zFacingDirection);
	}
	
	private void OnEnsureWebcamIsStopped(eCameraFacingDirection zFacingDirection)
	{
		try
		{
			WebCamTexture webCamTexture = GetWebCamTexture (zFacingDirection);
			if(webCamTexture != null)
			{
				if(webCamTexture.isPlaying)
				{
					webCamTexture.Stop();					
				}
				
				// Removing a queued start makes a stop win over an earlier play request that has
				// not yet been processed.
				if(webCamTexturesToStartNextUpdate.Contains(webCamTexture))
				{
					webCamTexturesToStartNextUpdate.Remove(webCamTexture);
				}
			}
		}
		catch (Exception)
		{
		}
	}

	void CreateWebCamTexture (eCameraFacingDirection zFacingDirection, int zRequestedWidth, int zRequestedHeight)
	{
		if(!CanUseWebcam())
		{
			return;
		}
	
		try
		{
			WebCamDevice? webCamDevice = FindWebCamDevice(zFacingDirection);
			if(webCamDevice != null)
			{
				int requestedFPS;
				
				switch(zFacingDirection)
				{
				// Listing default before FRONT_FACING makes any other direction use the front rate
				// of 15 fps.
				default:
				case eCameraFacingDirection.FRONT_FACING:
				{
					requestedFPS = FIXED_CAMERA_FRONT_FRAME_RATE;
				}
				break;
				
				case eCameraFacingDirection.REAR_FACING:
				{
					requestedFPS = FIXED_CAMERA_REAR_FRAME_RATE;
				}
				break;
				}
				
				// Width, height and frame rate are requests; the device may deliver the nearest
				// mode it supports.
				WebCamTexture webCamTexture = new WebCamTexture(webCamDevice.Value.name, zRequestedWidth, zRequestedHeight, requestedFPS);
				if(webCamTexture != null)
				{
					webCamTexture.wrapMode = TextureWrapMode.Repeat;
					
					OutputWebCamTextureStats(webCamTexture);
	
					SetWebcamTexture (zFacingDirection, webCamTexture);
				}
			}
		}
		catch (Exception)
		{
		}
	}

	WebCamDevice? FindWebCamDevice(eCameraFacingDirection zFacingDirection)
	{
		if(!CanUseWebcam())
		{
			return null;
		}
	
		// Returns the first listed device with that direction, so when several devices share a
		// direction only the first is used.
		for(int webCamDeviceIndex = 0; webCamDeviceIndex < webCamDevices.Count; ++webCamDeviceIndex)
        {
            UnityWebCamDevice webCamDevice = webCamDevices[webCamDeviceIndex];
            if (webCamDevice.direction == zFacingDirection)
            {
                return webCamDevice.device;
            }
        }
	
		return null;
	}
	
	private eWebCamEditorHacks Hacks
	{
		get
		{
			return hacks;
		}
	}
	
	private void CacheWebCamDevices()
	{
		if(!CanUseWebcam())
		{
			return;
		}
	
		webCamDevices.Clear();
		
		// Devices are taken in the order Unity lists them, which decides which device wins in
		// FindWebCamDevice and in the FORCE modes.
		foreach(WebCamDevice webCamDevice in WebCamTexture.devices)
		{
			eCameraFacingDirection webCamFacingDirection = webCamDevice.GetFacingDirection();
			
			switch(Hacks)
			{
			case eWebCamEditorHacks.NO_HACKS:
				break;
			
			case eWebCamEditorHacks.FRONT_ONLY:
			{
				if( webCamFacingDirection != eCameraFacingDirection.FRONT_FACING)
				{
					continue;
				}
			}
			break;
			
			case eWebCamEditorHacks.REAR_ONLY:
			{
				if( webCamFacingDirection != eCameraFacingDirection.REAR_FACING)
				{
					continue;
				}
			}
			break;
			
			case eWebCamEditorHacks.NO_CAMERAS:
			{
				continue;
			}
			
			case eWebCamEditorHacks.FORCE_REAR:
			{
				// FORCE_REAR labels the first device as rear and skips every later one because a
				// rear entry then exists, leaving a single device treated as rear. FORCE_FRONT
				// below works the same way for the front.
				UnityWebCamDevice sameFacingDir = webCamDevices.Find ( (p) => p.direction == eCameraFacingDirection.REAR_FACING);
				if(sameFacingDir != null)
				{
					continue;
				}

				webCamFacingDirection = eCameraFacingDirection.REAR_FACING;
			}
			break;
			
			case eWebCamEditorHacks.FORCE_FRONT:
			{
				UnityWebCamDevice sameFacingDir = webCamDevices.Find ( (p) => p.direction == eCameraFacingDirection.FRONT_FACING);
				if(sameFacingDir != null)
				{
					continue;
				}
				
				webCamFacingDirection = eCameraFacingDirection.FRONT_FACING;
			}
			break;
			}
			
			UnityWebCamDevice unityWebCamDevice = new UnityWebCamDevice();
			unityWebCamDevice.device = webCamDevice;
			unityWebCamDevice.direction = webCamFacingDirection;
			
			webCamDevices.Add(unityWebCamDevice);
		}
	}

	void SetWebcamTexture(eCameraFacingDirection zFacingDirection, WebCamTexture zWebCamTexture)
	{
		if(!CanUseWebcam())
		{
			return;
		}
	
		switch(zFacingDirection)
		{
			case eCameraFacingDirection.FRONT_FACING:
			{
				frontFacingWebCamTexture = zWebCamTexture;
			}
			break;
			
			case eCameraFacingDirection.REAR_FACING:
			{
				rearFacingWebCamTexture = zWebCamTexture;
			}
			break;
		}	
	}
	
	void ProcessPendingStartRequests()
	{
		if(!CanUseWebcam())
		{
			return;
		}
	
		// Drains the whole queue in request order on each call; a Play that throws is swallowed
		// and the texture is not retried.
		while(webCamTexturesToStartNextUpdate.Count > 0)
		{
			WebCamTexture webCamTexture = webCamTexturesToStartNextUpdate[0];
			webCamTexturesToStartNextUpdate.RemoveAt(0);
			
			if(webCamTexture != null)
			{
				try
				{
					if(!webCamTexture.isPlaying)
					{				
						webCamTexture.Play();
					}
				}
				catch (Exception)
				{
				}
			}
		}
	}
	
	public eCameraFacingDirection? GetSupportedFacingDirection(eCameraFacingDirection zDirection)
	{
		// Prefers the requested direction, then the opposite one, and returns null when no camera
		// is listed or permission is off.
		if(DoesWebcamExist(zDirection))
		{
			return zDirection;
		}
		
		switch(zDirection)
		{
		case eCameraFacingDirection.FRONT_FACING:
			if(DoesWebcamExist(eCameraFacingDirection.REAR_FACING))
			{
				return eCameraFacingDirection.REAR_FACING;
			}
			break;
		case eCameraFacingDirection.REAR_FACING:
			if(DoesWebcamExist(eCameraFacingDirection.FRONT_FACING))
			{
				return eCameraFacingDirection.FRONT_FACING;
			}
			break;
		}
		return null;
	}
	
	private void OutputWebCamTextureStats(WebCamTexture tex)
	{
    }

	private void OutputFrontDeviceStats()
	{
	}
	
	private void OutputRearDeviceStats()
	{
	}

	private void OutputCan()
	{
	}
}

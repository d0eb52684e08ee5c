using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using Object=UnityEngine.Object;


/// <summary>
/// Shows, hides and refreshes child overlays from the list of overlay states. It relays their input
/// events and blocks interaction with overlays lying below a blocking one.
/// </summary>
public class GuiOverlayViewContainer : GuiInteractiveElementViewContainer
{
	// MEMBERS

	///<summary>
	/// List of all overlays that have been found as children when starting up.
	/// This value will not change during the entire runtime of the game.
	///</summary>
	private List<GuiOverlayView> allOverlays;

	///<summary>
	/// List of all overlays that are currently activated. In turn, this list might not match <see cref="allOverlays"/>.
	///</summary>
	private List<GuiOverlayView> activeOverlays = new List<GuiOverlayView>();

	/// <summary> Passes input events of all contained overlays through. </summary>
	private WrappedEvent<GuiInputEventArgs> receivedGuiInputEvent = new WrappedEvent<GuiInputEventArgs>();

	public IListenableEvent<GuiInputEventArgs> ReceivedGuiInputEvent
	{
		get { return receivedGuiInputEvent; }
	}


	protected override void Awake()
	{
		base.Awake();
		
		// Order matters. Overlays are found first, then switched off so a later state activates
		// them through EnsureOverlayIsActive, then prepared.
		EnsureAllOverlaysFound();
		
		SwitchOffAllOverlays();
		
		PrepareAllOverlays();
	}



	///<summary>
	/// Generic refresh for overlays attached to this script.<br></br>
	/// Overlays that match their contained state's current type will be shown and refreshed through their own interface
	/// and overlays that don't match previously declared types will be deactivated. 
	/// </summary>
	public void RefreshView(ReadOnlyCollection<GuiOverlayState> zOverlayStates)
	{
		// Loops over every known overlay, not just the states, so views without a state get
		// deactivated.
		for (int i = 0; i < allOverlays.Count; ++i)
		{
			// Just skip if null - userfriendlier this way.
			GuiOverlayView view = allOverlays[i];
			if (view == null)
			{
				continue;
			}
			
			// The first state with a matching type wins. Later duplicates are ignored.
			GuiOverlayState overlayState = FindOverlayState(view.OverlayType, ref zOverlayStates);
			RefreshOverlay(view, overlayState);
		}
	}

	///<summary>
	/// Returns true if any contained overlay is currently blocking, thus preventing other interaction.
	///</summary>
	public bool IsAnyOverlayBlocking()
	{
		// Only active overlays count, so an inactive blocking overlay never blocks.
		for (int i = 0; i < activeOverlays.Count; ++i)
		{
			// Just skip if null - userfriendlier this way.
			GuiOverlayView view = activeOverlays[i];
			if (view == null)
			{
				continue;
			}
			
			if (view.IsBlockingInteractionBelow)
			{
				return true;
			}
		}

		return false;
	}


	// IMPLEMENTATION
	
	protected override bool IsChildInteractionBlocked(IGuiInteractiveElement zChild)
	{
		// Non-overlay children fall through to the base rule.
		if (zChild is GuiOverlayView && IsOverlayBlockedByAnother((GuiOverlayView) zChild))
		{
			return true;
		}
		
		return base.IsChildInteractionBlocked(zChild);
	}
	
	// Overlay Refreshing

	///<summary>
	/// Takes care about activating and deactivating overlays and triggers an overlay's view refresh in this process.
	///</summary>
	private void RefreshOverlay(GuiOverlayView zOverlayView, GuiOverlayState zOverlayState)
	{
		bool hasOverlayState = (zOverlayState != null);
		
		if (hasOverlayState)
		{
			// Make overlay active and refresh contents.
			bool overlayGotActivated;
            // Activation must come first so BeforeFirstRefresh runs before RefreshOverlay.
            // AfterFirstRefresh follows only the activating refresh.
            EnsureOverlayIsActive(zOverlayView, out overlayGotActivated);
			zOverlayView.RefreshOverlay(zOverlayState);

			if (overlayGotActivated)
			{
				zOverlayView.AfterFirstRefresh();
			}
		}
		else
		{
			// Make overlay disabled.
			EnsureOverlayIsNotActive(zOverlayView);
		}
	}
	
	///<summary>
	/// Always call this before triggering any refresh or anything else on this view. Tries to toggle it 
	/// to be <c>true</c> in the hierarchy.
	///</summary>
	private void EnsureOverlayIsActive(GuiOverlayView zOverlayView, out bool zOverlayGotActivated)
	{
		// Make sure view is enabled and active. Always call this before triggering any refresh. Always safe
		// to call in any event, even if it will change nothing. 
		zOverlayView.gameObject.EnsureActive(true);
			
		// as long as the view itself is not recognized as active, add it to the list of active overlays
		// and call all the events associated.
		if (!OverlayIsActive(zOverlayView.OverlayType))
		{
			// The view is listed and listened to before BeforeFirstRefresh, so events raised
			// during it are relayed.
			activeOverlays.Add(zOverlayView);
			zOverlayView.InputEvent.RegisterListener(HandleActiveOverlayGuiInputEvent);
			zOverlayView.BeforeFirstRefresh();
			zOverlayGotActivated = true;
		}
		else
		{
			zOverlayGotActivated = false;
		}
	}
	
	///<summary>
	/// Always call this before triggering any refresh or anything else on this view.
	///</summary>
	private void EnsureOverlayIsNotActive(GuiOverlayView zOverlayView)
	{
		// Make sure it is no longer marked as active.
		if (OverlayIsActive(zOverlayView.OverlayType))
		{
			// LastRefresh runs while the view is still active and listened to. The game object is
			// switched off only afterwards.
			zOverlayView.LastRefresh();
			activeOverlays.Remove(zOverlayView);
			zOverlayView.InputEvent.RemoveListener(HandleActiveOverlayGuiInputEvent);
		}
		
		// Make sure view is disabled and inactive.
		zOverlayView.gameObject.EnsureActive(false);
	}
	
	// Preparation of the List of Overlays


	///<summary>
	///  Ensures that list of overlays is not null.
	///</summary>
	private void EnsureAllOverlaysFound()
	{
		// Overlays are searched once. Children added after this are never managed.
		if (allOverlays == null)
		{
			FindOverlaysInChildren();
		}
	}

	///<summary>
	///  Called when starting up. Will fetch all assigned views from its children, including inactive ones.
	///</summary>
	private void FindOverlaysInChildren()	
	{
		// Passing true includes inactive children, since overlays may start disabled in the scene.
		GuiOverlayView[] overlayViews = GetComponentsInChildren<GuiOverlayView>(true);
		
		allOverlays = new List<GuiOverlayView>(overlayViews);
	}

	///<summary>
	/// Called when starting up. Deactivates all overlays that we know of by switching their game objects off, calling them
	/// implicitly inactive.
	///</summary>
	private void SwitchOffAllOverlays()
	{
		for (int i = 0; i < allOverlays.Count; ++i)
		{
			// Just skip if null - userfriendlier this way.
			GuiOverlayView view = allOverlays[i];
			if (view == null)
			{
				continue;
			}
			// Plain SetActive with no LastRefresh, since nothing has been activated yet.
			view.gameObject.SetActive(false);
		}
	}

	/// <summary> Prepares all overlays for the current device type. </summary>
	private void PrepareAllOverlays()
	{
		for (int i = 0; i < allOverlays.Count; ++i)
		{
			// Just skip if null - userfriendlier this way.
			GuiOverlayView view = allOverlays[i];
			if (view == null)
			{
				continue;
			}
			
			// Runs once at Awake. Transitioning views collect their transitions here.
			view.PrepareForDeviceType(DeviceInformation.DeviceType);
		}
	}

	/// <summary>
	/// Catches events from all contained overlays and repackages them for the container's interface to be listened to by
	/// higher-ups.
	/// </summary>
	private void HandleActiveOverlayGuiInputEvent(GuiInputEventArgs zEvent)
	{
		// Forwarded unchanged to listeners of ReceivedGuiInputEvent.
		receivedGuiInputEvent.Trigger(zEvent);
	}
	
	// IS BLOCKED EVALUATION

	///<summary>
	/// Returns true if another active overlay that has been declared blocking lies above the given overlay, that is,
	/// its panel depth is higher than the given overlay's one.
	///</summary>
	private bool IsOverlayBlockedByAnother(GuiOverlayView zOverlay)
	{
		// so we will check whether any other than one of the overlays is declaring itself to block interaction.
		int? highestDepth = GetPanelDepthOfHighestBlockingOverlay(zOverlayToExclude: zOverlay);

		// No value means no other active overlay is blocking.
		if (highestDepth.HasValue)
		{
			// Uses GetComponent because Panel is only set once this overlay has been activated.
			int ownPanelDepth = zOverlay.GetComponent<UIPanel>().depth;
			// Strictly lower depth is blocked. For example, own depth 5 under a blocking 10 is
			// blocked, while 10 under 10 is not.
			return ownPanelDepth < highestDepth.Value;
		}

		return false;
	}

	///<summary>
	/// Returns the highest panel depth of any active overlay that is currently blocking. Returns <c>null</c>
	/// if none is being found.
	///</summary>
	/// <param name="zOverlayToExclude">If this overlay is contained in the found results, it is being excluded.</param>
	private int? GetPanelDepthOfHighestBlockingOverlay(GuiOverlayView zOverlayToExclude = null)
	{
		int? highestDepth = null;
		for (int i = 0; i < activeOverlays.Count; ++i)
		{
			// Just skip if null - userfriendlier this way.
			GuiOverlayView cView = activeOverlays[i];
			if (cView == null)
			{
				continue;
			}
			
			// Compared by reference, so only this exact view is skipped.
			if (zOverlayToExclude != null && cView == zOverlayToExclude)
			{
				continue;
			}
			
			if (cView.IsBlockingInteractionBelow)
			{
				// Active overlays have run BeforeFirstRefresh, so Panel has been looked up.
				int panelDepth = cView.Panel.depth;

				if (highestDepth.HasValue)
				{
					highestDepth = Mathf.Max(panelDepth, highestDepth.Value);
				}
				else
				{
					highestDepth = panelDepth;
				}
			}
		}

		return highestDepth;
	}

	///<summary>
	/// Returns state of overlay from given collection of states, as defined by the overlay's type.
	///</summary>
	private GuiOverlayState FindOverlayState(eGuiOverlayType zType,
            ref ReadOnlyCollection<GuiOverlayState> zOverlayStates)
	{
		for (int i = 0; i < zOverlayStates.Count; ++i)
		{
			// Every entry is read without a null check, so entries must be non-null.
			if (zOverlayStates[i].OverlayType == zType)
			{
				return zOverlayStates[i];
			}
		}
		
		return null;
	}
	
	///<summary>
	/// Checks if a specific type of overlay has already been marked as active and cached thus. Returns <c>true</c>
	/// if so or <c>false</c> otherwise.
	///</summary>
	private bool OverlayIsActive(eGuiOverlayType zType)
	{
		for (int i = 0; i < activeOverlays.Count; ++i)
		{
			// Matches by type, not by reference.
			if (activeOverlays[i].OverlayType == zType)
			{
				return true;
			}
		}
		
		return false;
	}
}

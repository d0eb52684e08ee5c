/*
 * A full-screen debug popup that shows one child subview at a time, picked by the static Mode that
 * any code can set. Start collects the subviews once. Each Update then hides the blocker when Mode
 * is CLOSED. Otherwise it shows the blocker and activates only the subviews whose own Mode equals
 * the current one.
 */
using UnityEngine;
using System.Collections.Generic;

public class DebugFullScreenPermissionsPopup: MonoBehaviour
{
	public enum eMode
	{
		NONE,
		CLOSED,
		CAMERA_PERMISSION,
		MIC_PERMISSION,
		PHONE_PERMISSION,
		STORAGE_PERMISSION,
		APP_PERMISSIONS
	}

	[SerializeField]
	private GameObject blocker;

	/// <summary>
	/// Static, so every instance shares it; it starts CLOSED so nothing shows until a caller sets
	/// another mode.
	/// </summary>
	private static eMode mode = eMode.CLOSED;
	private List<DebugFullScreenPermissionsPopupSubView> subviews;

	public static eMode Mode
	{
		get
		{
			return mode;
		}
		set
		{
			mode = value;
		}
	}

	void Start()
	{
		// Passing true includes inactive children, which matters because hidden subviews are
		// deactivated GameObjects.
		DebugFullScreenPermissionsPopupSubView[] allsubviews = GetComponentsInChildren<DebugFullScreenPermissionsPopupSubView>(true);
		subviews = new List<DebugFullScreenPermissionsPopupSubView>();
		subviews.AddRange(allsubviews);
	}

	void Update()
	{
		if(Mode == eMode.CLOSED)
		{
			blocker.EnsureActive(false);
			return;
		}

		blocker.EnsureActive(true);
		EnsureSubViewActive();


	}

	void EnsureSubViewActive()
	{
		// With NONE, the blocker appears with no subview unless some subview was serialized as
		// NONE.
		for(int i=0;i<subviews.Count;i++)
		{
			DebugFullScreenPermissionsPopupSubView subview = subviews[i];

			if(subview.Mode == Mode)
			{
				subview.EnsureActive(true);
			}
			else
			{
				subview.EnsureActive(false);
			}
		}
	}
}

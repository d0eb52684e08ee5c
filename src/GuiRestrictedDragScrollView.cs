/*
 * Locks a drag scroll to horizontal gestures and ignores drags that start mostly vertically. When
 * a drag starts, the gesture's total delta decides the state. OnDrag only passes moves through
 * while the state is DRAGGING and dragging is allowed. Releasing the press or finishing the drag
 * returns the state to NO_DRAG.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;

public class GuiRestrictedDragScrollView : GuiDragScrollView 
{
	public enum eRestrictionState
	{
		NO_DRAG,
		DRAGGING,
		DRAG_RESTRICTED,
	}
	
	private eRestrictionState restrictionState;
	public eRestrictionState RestrictionState
	{
		get { return restrictionState; }
	}
	
	private bool dragAllowed = true;
	
	public void SetDragAllowed(bool zDragAllowed)
	{
		dragAllowed = zDragAllowed;
	}
	
	protected override void Awake ()
	{
		base.Awake ();
		
		// This subscribes to the scroll view's drag events, so scrollView must be set by the time
		// this runs.
		scrollView.onDragStarted += OnDragStart;
		scrollView.onDragFinished += OnDragFinished;
	}

	protected void OnDragStart()
	{
		Vector2 totalDrag = UICamera.currentTouch.totalDelta;
		
		float totalDragX = Mathf.Abs(totalDrag.x);
		float totalDragY = Mathf.Abs(totalDrag.y);
		
		// For example, a total delta of (12, 5) gives DRAGGING, while (5, 12) or an equal (5, 5)
		// gives DRAG_RESTRICTED.
		if (totalDragY < totalDragX)
		{
			restrictionState = eRestrictionState.DRAGGING;
		}
		else
		{
			restrictionState = eRestrictionState.DRAG_RESTRICTED;
		}
	}
	
	protected override void OnDrag(Vector2 delta)
	{
		if (restrictionState == eRestrictionState.DRAG_RESTRICTED || restrictionState == eRestrictionState.NO_DRAG)
		{
			return;
		}
		
		if (!dragAllowed)
		{
			return; 
		}
		
		base.OnDrag(delta);
	}

	protected override void OnPress (bool pressed)
	{
		base.OnPress(pressed);
		
		if (!pressed)
		{
			restrictionState = eRestrictionState.NO_DRAG;
		}
	}
	
	protected void OnDragFinished()
	{
		restrictionState = eRestrictionState.NO_DRAG;
	}
}

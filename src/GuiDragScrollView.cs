/*
 * Gates NGUI drag, press and scroll on the required remote interactive element, and stops the
 * input when interaction isn't allowed. Each accepted input marks the element as handled for this
 * frame before the base handling runs. Drags also raise OnDragMove after the scroll view moves.
 */
using UnityEngine;

[RequireComponent (typeof(GuiDragScrollRemoteInteractiveElement))]
public class GuiDragScrollView : UIDragScrollView 
{
	private GuiDragScrollRemoteInteractiveElement remoteInteractiveElement;

	private WrappedEvent onDragMove = new WrappedEvent();
	public IListenableEvent OnDragMove
	{
		get { return onDragMove; }
	}
	
	private bool IsInteractionAllowed
	{
		get
		{
			// A missing component counts as not interactable, so all input is ignored.
			bool interactable = remoteInteractiveElement != null && remoteInteractiveElement.IsInteractionAllowed;
			
			return interactable;
		}
	}
	
	protected virtual void Awake()
	{
		remoteInteractiveElement = GetComponent<GuiDragScrollRemoteInteractiveElement>();
	}
	
	protected override void OnDrag (Vector2 delta)
    {
        if (!IsInteractionAllowed)
		{
			return;
		}
		
		remoteInteractiveElement.HandleInteractionThisFrame();
		
		base.OnDrag(delta);
		
		onDragMove.Trigger();
    }
	
	protected override void OnPress (bool pressed)
	{
		if (!IsInteractionAllowed)
		{
			return;
		}
		
		remoteInteractiveElement.HandleInteractionThisFrame();
		
		base.OnPress(pressed);
	}
	
	protected override void OnScroll (float delta)
	{
		if (!IsInteractionAllowed)
		{
			return;
		}
		
		remoteInteractiveElement.HandleInteractionThisFrame();
		
		base.OnScroll(delta);
	}
}

/*
 * A link in the chain that decides whether GUI children may interact. IsChildAllowedToInteract
 * requires this object to be active in the hierarchy, its own flag to be enabled and its parent
 * container to allow it in turn. It then lets subclasses veto single children through
 * IsChildInteractionBlocked. The parent is looked up once in Awake with GetComponentOnParent.
 */
using UnityEngine;

/// <summary>
/// Base class for views that are part of a GuiView (which is a type of GuiInteractiveElementViewContainer).
/// Provides high-level view management.
/// </summary>
public class GuiInteractiveElementViewContainer : MonoBehaviour, IGuiInteractiveElement
{
    protected GuiInteractiveElementViewContainer container = null;
    
    private bool isInteractivityEnabled = true;
    
    
    public bool IsInteractivityEnabled
    {
        get { return isInteractivityEnabled; }
    }
    
    
    public bool IsChildAllowedToInteract(IGuiInteractiveElement zChild)
    {
        bool isAllowed = (IsAllowingInteraction) && (!IsChildInteractionBlocked(zChild));
        return isAllowed;
    }
    
    
    protected virtual bool IsAllowingInteraction
    {
        get { return gameObject.activeInHierarchy && IsInteractivityEnabled && (IsContainerAllowingInteraction); }
    }


    protected virtual bool IsChildInteractionBlocked(IGuiInteractiveElement zChild)
    {
        return false;
    }


    private bool IsContainerAllowingInteraction
    {
        get
        {
            // With no parent the chain ends here as allowed, and each query walks every container
            // up to this point.
            if (container == null) return true;
            return container.IsChildAllowedToInteract(this);
        }
    }
    
    
    protected virtual void Awake()
    {
        EnsureContainerFound();
    }


    private void EnsureContainerFound()
    {
        if (container == null)
        {            
            container = this.GetComponentOnParent<GuiInteractiveElementViewContainer>(false);
        }
    }
    
    
    public void EnableInteractivity()
    {
        isInteractivityEnabled = true;
    }
    
    
    public void DisableInteractivity()
    {
        isInteractivityEnabled = false;
    }
}

using UnityEngine;

/// <summary>
/// Base class for gui elements that are part of a larger gui object and have a reference to that object.
/// Provides high-level management of events.
/// </summary>
public abstract class GuiInteractiveElementView : MonoBehaviour, IGuiInteractiveElement
{
    protected GuiInteractiveElementViewContainer container = null;
    
    private bool isInteractivityEnabled = true;

    private static GameObject elementInteractedWithThisFrame = null;
    private static GameObject elementBlockingInteraction = null;


    public bool IsInteractivityEnabled
    {
        get { return isInteractivityEnabled; }
    }
    
    public virtual bool IsInteractionAllowed
    {
        get { return IsInteractivityEnabled && (!IsSiblingBlockingInteraction) && IsContainerAllowingInteraction; }
    }
    
    
    private bool IsContainerAllowingInteraction
    {
        get
        {
            if (container == null) return true;
            return container.IsChildAllowedToInteract(this);
        }
    }


    private bool IsSiblingBlockingInteraction
    {
        get
        {
            if ((elementInteractedWithThisFrame != null) && (elementInteractedWithThisFrame != gameObject) &&
                !ShouldIgnoreSameFrameSiblingBlock(elementInteractedWithThisFrame))
            {
                return true;
            }
            if ((elementBlockingInteraction != null) && (elementBlockingInteraction != gameObject)) return true;

            return false;
        }
    }


    /// <summary>
    /// Some elements may want to ignore 'same frame interaction' scenarios. When this is needed, override this method and return true.
    /// </summary>
    protected virtual bool ShouldIgnoreSameFrameSiblingBlock(GameObject zBlockingObjectInteractedWithThisFrame)
    {
        return false;
    }


    protected virtual void Awake()
    {
    }


    protected virtual void Start()
    {
        EnsureContainerFound();
    }


    protected virtual void LateUpdate()
    {
        if (elementInteractedWithThisFrame != null) elementInteractedWithThisFrame = null;
    }


    protected virtual void OnDisable()
    {
        HandleDisabled();
    }


    public void EnsureInteractivitySet(bool zShouldBeEnabled)
    {
        if (!zShouldBeEnabled && isInteractivityEnabled)
        {
            DisableInteractivity();
        }
        else if (zShouldBeEnabled && !isInteractivityEnabled)
        {
            EnableInteractivity();
        }
    }


    public virtual void EnableInteractivity()
    {
        isInteractivityEnabled = true;
        HandleEnabled();
    }


    public virtual void DisableInteractivity()
    {
        isInteractivityEnabled = false;
        HandleDisabled();
    }


    /// <summary>
    /// This is called whenever this element is enabled (visible and interactable). Override this for custom behaviour.
    /// </summary>
    protected virtual void HandleEnabled()
    {
    }


    /// <summary>
    /// This is called whenever this element is disabled (no longer visible nor interactable). Override this for custom behaviour.
    /// </summary>
    protected virtual void HandleDisabled()
    {
        StopBlockingInteraction();
    }
    
    
    protected void RegisterInteractionThisFrame()
    {
        elementInteractedWithThisFrame = gameObject;
    }

    
    protected void StartBlockingInteraction()
    {
        elementBlockingInteraction = gameObject;
    }


    protected void StopBlockingInteraction()
    {
        if (elementBlockingInteraction == gameObject)
        {
            elementBlockingInteraction = null;
        }
    }
    
    
    private void EnsureContainerFound()
    {
        if (container == null)
        {
            container = this.GetComponentOnParent<GuiInteractiveElementViewContainer>(false);
        }
    }
}

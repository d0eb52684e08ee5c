/*
 * Root GUI container that relays user input, strips device-specific children and tracks
 * auto-updating button views. Awake connects an optional GuiUserInputBroadcaster, found anywhere
 * below this object including inactive objects, to the protected inputEvent. Outsiders listen to
 * that event through InputEvent. ButtonInteractionViews register and unregister here, and only
 * those with AutoUpdate set are kept. Subclasses drive the kept views through the two protected
 * helpers, which skip any whose AutoUpdate has since been turned off.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base class for GUI elements that are at the root of a hierarchy. Has management for child elements.
/// </summary>
public abstract class GuiRootObjectView : GuiInteractiveElementViewContainer
{
    private GuiUserInputBroadcaster userInputBroadcaster = null;

    protected WrappedEvent<GuiInputEventArgs> inputEvent = new WrappedEvent<GuiInputEventArgs>();

    protected List<ButtonInteractionView> buttonInteractionViewList = new List<ButtonInteractionView>();


    public IListenableEvent<GuiInputEventArgs> InputEvent
    {
        get { return inputEvent; }
    }
    
    
    protected override void Awake()
    {
        base.Awake();

        userInputBroadcaster = GetComponentInChildren<GuiUserInputBroadcaster>(true);
        // Without a broadcaster nothing is registered, and InputEvent only fires if a subclass
        // triggers inputEvent itself.
        if (userInputBroadcaster != null)
        {
            userInputBroadcaster.UserInputEvent.RegisterListener(inputEvent.Trigger);
        }
    }


    /// <summary>
    /// Call this method to remove child elements which do not support the given device type.
    /// </summary>
    public virtual void PrepareForDeviceType(eDeviceType zDeviceType)
    {
        // The true argument includes inactive containers, so supported ones that start hidden are
        // switched on below.
        GuiViewDeviceSpecificContainer[] containerArray = gameObject.GetComponentsInChildren<GuiViewDeviceSpecificContainer>(true);

        foreach (GuiViewDeviceSpecificContainer container in containerArray)
        {
            if (container.IsSupportedBy(zDeviceType))
            {
                if (!container.gameObject.activeSelf)
                {
                    container.gameObject.SetActive(true);
                }
            }
            else
            {
                // DestroyImmediate removes the unsupported subtree before this method returns, not
                // at the end of the frame.
                DestroyImmediate(container.gameObject);
            }
        }
    }


    public virtual void RegisterButtonInteractionView(ButtonInteractionView zButtonInteractionView)
    {
        if (buttonInteractionViewList == null)
        {
            buttonInteractionViewList = new List<ButtonInteractionView>();
        }

        // No duplicate check follows, so registering the same view twice lists it twice and
        // refreshes it twice per pass.
        if (!zButtonInteractionView.AutoUpdate)
        {
            return;
        }

        buttonInteractionViewList.Add(zButtonInteractionView);
        zButtonInteractionView.BeforeFirstRefresh();
    }


    public virtual void UnregisterButtonInteractionView(ButtonInteractionView zButtonInteractionView)
    {
        // If AutoUpdate was turned off after registering, this returns early and the view stays
        // listed, though the helpers below then skip it.
        if (!zButtonInteractionView.AutoUpdate)
        {
            return;
        }

        buttonInteractionViewList.Remove(zButtonInteractionView);
    }
    
    
    protected void CallBeforeFirstRefreshOnAutoButtonInteractionViews()
    {
        for (int i = 0; i < buttonInteractionViewList.Count; i++)
        {
            ButtonInteractionView buttonInteractionView = buttonInteractionViewList[i];
            if (!buttonInteractionView.AutoUpdate) continue;

            buttonInteractionView.BeforeFirstRefresh();
        }
    }


    protected void RefreshAutoButtonInteractionViews()
    {
        for (int i = 0; i < buttonInteractionViewList.Count; i++)
        {
            ButtonInteractionView buttonInteractionView = buttonInteractionViewList[i];
            // activeSelf tests only the view's own object, so a view under an inactive parent is
            // still refreshed.
            if ((!buttonInteractionView.AutoUpdate) || (!buttonInteractionView.gameObject.activeSelf)) continue;

            buttonInteractionView.RefreshView();
        }
    }
}

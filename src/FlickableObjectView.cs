/*
 * Base view for objects that can be flicked. It finds the GuiFlickConfirmImageView among its
 * children and treats some flick states as floating. RefreshVisualAndDepth then shows either the
 * selected or the not-selected visuals. It moves the floating object to a floating or sitting
 * depth along the camera ray through the object's parent origin. Subclasses override the floating
 * decision, the float depth and RefreshView.
 */
using System.Collections.Generic;
using UnityEngine;

public class FlickableObjectView : GuiInteractiveElementViewContainer
{
    [SerializeField]
    private List<GameObject> selectedVisuals;

    [SerializeField]
    private List<GameObject> notSelectedVisuals;

    [SerializeField]
    private Transform floatingObject;

    [SerializeField]
    private Transform cameraTransform;

    private GuiFlickConfirmImageView flickConfirmView;

    [SerializeField]
    private float floatingObjectFloatZ = -100f;

    [SerializeField]
    private float floatingObjectSitZ = -5f;

    /// <summary>
    /// Looks up the child lazily when it is not yet cached, including inactive children, so this
    /// property works even before Awake runs.
    /// </summary>
    public GuiFlickConfirmImageView FlickConfirmView
    {
        get
        {
            if (flickConfirmView == null)
                flickConfirmView = this.GetComponentInChildren<GuiFlickConfirmImageView>(true);

            return flickConfirmView;
        }
    }

    protected override void Awake()
    {
        base.Awake();
        // Unlike the property, the other members use this field directly, so they depend on Awake
        // having run first.
        flickConfirmView = GetComponentInChildren<GuiFlickConfirmImageView>(true);
    }

    public virtual void RefreshView()
    {
        RefreshVisualAndDepth();
    }

    public void RefreshVisualAndDepth()
    {
        bool isFloating = DecideIfObjectShouldBeFloating();

        foreach (var selectedVisual in selectedVisuals)
        {
            selectedVisual.EnsureActive(isFloating);
        }

        foreach (var notSelectedVisual in notSelectedVisuals)
        {
            notSelectedVisual.EnsureActive(!isFloating);
        }
        

        // Depth is given along the parent's local z axis. Floating uses GetFloatZ, so a subclass
        // can change it, and sitting uses floatingObjectSitZ.
        float floatZ = isFloating ? GetFloatZ() : floatingObjectSitZ;

        Vector3 curObjectPos = Vector3.zero;
        Vector3 relativeToPos = new Vector3(0f, 0f, floatZ);

        Transform relativeTo = floatingObject.transform.parent;
        if(relativeTo != null)
        {
            // The parent's local origin and the target depth point are converted to world space.
            // Without a parent, both stay in world space.
            curObjectPos = relativeTo.TransformPoint(curObjectPos);
            relativeToPos = relativeTo.TransformPoint(relativeToPos);
        }

        // This is the unit direction from the camera toward the parent's origin.
        Vector3 objToCam = (curObjectPos - cameraTransform.position).normalized;

        // Solves camera.z + t × dir.z = target z. For example, a camera at z = -1000, a target at
        // z = -100 and dir.z = 1 give t = 900. Moving along this ray changes depth while keeping
        // the object on the same line of sight from the camera.
        float t = (relativeToPos.z - cameraTransform.position.z) / objToCam.z;

        Vector3 newObjectPos = cameraTransform.position + t * objToCam;


        // The position is only written, and the touch re-anchored, when it actually changes, so
        // refreshing every frame does not re-anchor an ongoing drag needlessly.
        if(floatingObject.position != newObjectPos)
        {
            floatingObject.position = newObjectPos;

            if(isFloating)
                flickConfirmView.ForceTouchReanchor();
        }
    }


    public bool IsBeingDragged
    {
        get
        {
            return flickConfirmView.FlickState == GuiFlickConfirmImageView.eFlickState.BEING_DRAGGED;
        }
    }

    protected virtual bool DecideIfObjectShouldBeFloating()
    {
        // Every in-motion or dragged state counts as floating. Waiting, deactivated and any other
        // state count as sitting.
        switch(flickConfirmView.FlickState)
        {
            case GuiFlickConfirmImageView.eFlickState.BEING_DRAGGED:
            case GuiFlickConfirmImageView.eFlickState.FLYING_AWAY:
            case GuiFlickConfirmImageView.eFlickState.FALLING_BACK_DOWN:
            case GuiFlickConfirmImageView.eFlickState.GONE:
                return true;
            case GuiFlickConfirmImageView.eFlickState.WAITING_TO_BE_DRAGGED:
            case GuiFlickConfirmImageView.eFlickState.DEACTIVATED:
            default:
                return false;
        }
    }

    protected virtual float GetFloatZ()
    {
        return floatingObjectFloatZ;
    }
}

using UnityEngine;

/// <summary>
/// Like a world object. A few for each of our profile targets
/// </summary>
[System.Serializable]
public class ButtonInteractionTargetObject
{
    /// <summary>
    /// The GameObject within our hierarchy which has the UIWidget on it
    /// </summary>
    [SerializeField]
    public GameObject targetsObject;

    /// <summary>
    /// The id of the button that relates to this target
    /// </summary>
    [HideInInspector]
    public int targetId = -1;

    /// <summary>
    /// The name of this button. Easier to read context about what this target applies to
    /// </summary>
    [HideInInspector]
    public string name = string.Empty;

    /// <summary>
    /// The UIWidget of our targets object
    /// </summary>
    [HideInInspector]
    public UIWidget targetWidget;

    /// <summary>
    /// The variables to do with the widget which are customizable from within the editor.
    /// </summary>
    [HideInInspector]
    public ButtonInteractionTargetObjectData data = new ButtonInteractionTargetObjectData();

    /// <summary>
    /// Our normal values, which our target values are changed to at the start of a transition.
    /// </summary>
    [HideInInspector]
    public Color normalColour;
    [HideInInspector]
    public int normalScale;
    [HideInInspector]
    public Vector3 normalPosition;

    /// <summary>
    /// Progress through the current transition, held within 0 to 1. At 0 the target shows its
    /// normal values, and at 1 it shows the field values.
    /// </summary>
    private float transitionTimerProp;

    public ButtonInteractionTargetObject(int zId, GameObject zTargetObject, string zName)
    {
        targetId = zId;
        targetsObject = zTargetObject;
        name = zName;

        SetWidget();
    }

    public void SetObject(GameObject zTargetObject)
    {
        targetsObject = zTargetObject;

        SetWidget();
    }

    /// <summary>
    /// Our one stop shop for setting appropriate values for the widget
    /// </summary>
    /// <param name="zTarget"></param>
    public void CacheValues(ButtonInteractionProfileTargetData zTarget)
    {
        // Data is taken first, then the normal values are read from the widget as it is now.
        // Whatever it shows at this moment becomes the state every transition starts from and
        // returns to.
        SetChangedValues(zTarget);
        SetNormalValues();
    }

    /// <summary>
    /// Set the widget to its normal values.
    /// </summary>
    public void ResetTargetToNormalValues()
    {
        // Progress returns to 0 so the next transition starts from the normal values.
        transitionTimerProp = 0;

        EnsureWidgetFound();

        if (targetWidget != null)
        {
            targetWidget.color = normalColour;
        }

        if (targetsObject != null)
        {
            // The width and height come from the UIWidget, so the object needs one here.
            targetsObject.transform.localScale = GetScale(targetWidget.width, targetWidget.height, normalScale);
            targetsObject.transform.localPosition = normalPosition;
        }
    }

    public float UpdateLerps(float zTimeDelta, bool zTransitionIsInward)
    {
        // Inward transitions raise progress toward 1 and outward ones lower it toward 0, each with
        // its own duration.
        float stateDelta = zTransitionIsInward ? zTimeDelta : -zTimeDelta;
        float stateDuration = zTransitionIsInward ? data.inDuration : data.outDuration;

        // With inDuration 0.1 and steps of 0.02, progress rises by 0.2 a call and reaches 1 after
        // five calls. A zero duration with a positive step jumps straight to the end, because the
        // infinite step is clamped.
        transitionTimerProp = Mathf.Clamp01(transitionTimerProp + (stateDelta / stateDuration));

        // Progress still advances without a target object; only the visual updates are skipped.
        if (targetsObject != null)
        {
            // Update our colour
            if (data.colourField.usingField)
            {
                float colourProp = EvaluateFieldCurve(data.colourField, transitionTimerProp, zTransitionIsInward);

                LerpColour(colourProp);
            }

            // Update our position
            if (data.positionField.usingField)
            {
                float positionProp = EvaluateFieldCurve(data.positionField, transitionTimerProp, zTransitionIsInward);

                LerpPosition(positionProp);
            }

            // Update our scale
            if (data.scaleField.usingField)
            {
                float scaleProp = EvaluateFieldCurve(data.scaleField, transitionTimerProp, zTransitionIsInward);

                LerpScale(scaleProp);
            }
        }

        return transitionTimerProp;
    }

    private static float EvaluateFieldCurve(ButtonInteractionProfileTargetField zField, float zTimerProp, bool zTransitionIsInward)
    {
        float transitionProp = zTimerProp;
        AnimationCurve curve = zField.fieldCurve;

        // With a shared curve, outward transitions sample the in curve at the falling progress, so
        // they retrace the in motion backwards. A separate out curve is instead sampled at one
        // minus progress, so its time runs forward from 0.
        if (!zTransitionIsInward && !zField.isOutCurveSameAsIn)
        {
            curve = zField.uniqueOutFieldCurve;
            transitionProp = 1 - transitionProp;
        }

        return curve.Evaluate(transitionProp);
    }

    private void SetChangedValues(ButtonInteractionProfileTargetData zTarget)
    {
        // Keeps a reference, not a copy, so later edits to the profile target's data take effect
        // here too.
        data = zTarget.data;
    }

    private void SetNormalValues()
    {
        EnsureWidgetFound();

        if (targetWidget != null)
        {
            normalColour = targetWidget.color;
        }

        // The normal scale is fixed at no inset rather than read from the transform, so any
        // existing local scale is not kept.
        normalScale = 0;

        if (targetsObject != null)
        {
            normalPosition = targetsObject.transform.localPosition;
        }
    }

    /// <summary>
    /// Evaluate the lerp and assign it to the targets color value
    /// </summary>
    private void LerpColour(float zTotalTime)
    {
        EnsureWidgetFound();

        Color from = normalColour;
        Color to = data.colourField.colour;

        targetWidget.color = Color.Lerp(from, to, zTotalTime);
    }

    /// <summary>
    /// Evaluate the lerp and assign it to the objects scale
    /// </summary>
    private void LerpScale(float zTotalTime)
    {
        EnsureWidgetFound();

        if (targetsObject != null)
        {
            // Both ends are rebuilt from the widget's current size on each call, so a resize
            // during a transition changes the scale.
            Vector3 from = GetScale(targetWidget.width, targetWidget.height, normalScale);
            Vector3 to = GetScale(targetWidget.width, targetWidget.height, data.scaleField.scale);

            targetsObject.transform.localScale = Vector3.Lerp(from, to, zTotalTime);
        }
    }

    private void LerpPosition(float zTotalTime)
    {
        if (targetsObject != null)
        {
            Vector3 from = normalPosition;
            Vector3 to = data.positionField.position;

            targetsObject.transform.localPosition = Vector3.Lerp(from, to, zTotalTime);
        }
    }

    protected Vector3 GetScale(int zWidth, int zHeight, int zScale)
    {
        // zScale is a pixel inset per side: width 200 with inset 5 gives (200 - 10) / 200 = 0.95.
        // Width and height must be non-zero, and z is always 0.
        float x = (zWidth - (zScale * 2)) / (float)zWidth;
        float y = (zHeight - (zScale * 2)) / (float)zHeight;

        // Scale it back down to what it currently is
        return new Vector3(x, y, 0);
    }

    private void SetWidget()
    {
        // A null object leaves any previously found widget in place.
        if (targetsObject != null)
        {
            targetWidget = targetsObject.GetComponent<UIWidget>();
        }
    }

    public void EnsureWidgetFound()
    {
        // The component is fetched again only when none is held. This also covers a destroyed
        // widget, since Unity compares destroyed objects equal to null.
        if (targetWidget == null)
        {
            SetWidget();
        }
    }
}

[System.Serializable]
public class ButtonInteractionTargetObjectData
{
    /// <summary>
    /// Whether this button overrides the global transition duration with a unique one
    /// </summary>
    [HideInInspector]
    public bool usingUniqueDuration;

    /// <summary>
    /// The inbound duration of the transition
    /// </summary>
    [HideInInspector]
    public float inDuration = 0.1f;

    /// <summary>
    /// The outbound duration of the transition
    /// </summary>
    [HideInInspector]
    public float outDuration = 0.1f;

    /// <summary>
    /// The colour field
    /// </summary>
    [HideInInspector]
    public ButtonInteractionProfileTargetColourField colourField = new ButtonInteractionProfileTargetColourField();

    /// <summary>
    /// The button scale field
    /// </summary>
    [HideInInspector]
    public ButtonInteractionProfileTargetScaleField scaleField = new ButtonInteractionProfileTargetScaleField();

    /// <summary>
    /// The button position field
    /// </summary>
    [HideInInspector]
    public ButtonInteractionProfileTargetPositionField positionField = new ButtonInteractionProfileTargetPositionField();
}

using UnityEngine;

/// <summary>
/// Sets this game object to be directly above or below another
/// game objects depth. Depth is based on a panel's position in the display
/// hierarchy.
/// </summary>
public class RespectiveDepth : MonoBehaviour
{
    /// <summary>
    /// The target widget we need to take depth from.
    /// </summary>
    [SerializeField]
    UIWidget target = null;

    /// <summary>
    /// The offset to possition this object.
    /// </summary>
    [SerializeField]
    int depthOffset = 0;

    /// <summary>
    /// This objects widget, so that we can set it's dept.
    /// </summary>
    [SerializeField]
    UIWidget thisWidget;

    /// <summary>
    /// Used to chache the value of the depth we'd like to get.
    /// </summary>
    int currentTargetDepth;

    private void OnEnable()
    {
        UpdateDepth();
    }

    /// <summary>
    /// Checked in both Update and LateUpdate, so a depth change made to the target during Update is
    /// followed in the same frame.
    /// </summary>
    private void Update()
    {
		UpdateDepthIfNeeded();
    }

    private void LateUpdate()
    {
        UpdateDepthIfNeeded();
    }

    /// <summary>
    /// Update this objects depth if the target changed.
    /// </summary>
    void UpdateDepthIfNeeded()
    {
        // target and thisWidget must both be assigned. Depth is written only when the target's
        // depth differs from the cached value.
        if (target.depth != currentTargetDepth)
        {
            UpdateDepth();
        }
    }

    /// <summary>
    /// Updates the objects depth.
    /// </summary>
    void UpdateDepth()
    {
        currentTargetDepth = target.depth;

        // A target depth of 5 with offset -1 gives 4, one step below the target.
        thisWidget.depth = currentTargetDepth + depthOffset;
    }
}

using UnityEngine;

public static class GarvelinTransformExtensions
{
    /// <summary>
    /// Get the position of this transform in the space of the given transform
    /// </summary>
    /// <param name="thisTransform">The transform for whom to get the position</param>
    /// <param name="relativeTo">The transform in whose space to return the position</param>
    /// <returns>The position of this transform in the space of the given transform</returns>
    public static Vector3 GetPositionRelativeTo(this Transform thisTransform, Transform relativeTo)
    {
        Vector3 thisPos = thisTransform.position;
        // A null relativeTo gives the world-space position.
        return relativeTo != null ? relativeTo.InverseTransformPoint(thisPos) : thisPos;
    }

    public static void SetLocalPositionX(this Transform thisTransform, float x)
    {
        // Vector3 is a struct, so the modified copy must be written back for the change to reach
        // the transform.
        Vector3 localPos = thisTransform.localPosition;
        localPos.x = x;
        thisTransform.localPosition = localPos;
    }

    public static void SetLocalPositionY(this Transform thisTransform, float y)
    {
        Vector3 localPos = thisTransform.localPosition;
        localPos.y = y;
        thisTransform.localPosition = localPos;
    }

    public static void SetLocalPositionZ(this Transform thisTransform, float z)
    {
        Vector3 localPos = thisTransform.localPosition;
        localPos.z = z;
        thisTransform.localPosition = localPos;
    }
}

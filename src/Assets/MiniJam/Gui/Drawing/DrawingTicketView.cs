using UnityEngine;

/// <summary>
/// Abstract class for any different controller variation; such as flickable or Non-flickable
/// </summary>
public abstract class DrawingTicketView : MonoBehaviour
{
    /// <summary>
    /// Each subclass pulls what it shows from global state, so this takes no arguments.
    /// </summary>
    public abstract void RefreshView();
}

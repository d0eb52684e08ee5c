/*
 * Carries one drawing input sample, a stroke phase plus a position, to the input handler through
 * the same handshake as the other drawing-screen events.
 */
using UnityEngine;

/// <summary>
/// Drawing screen draw eventargs class.
/// </summary>
public class DrawingScreenDrawEventArgs : DrawingScreenUserInputEventArgs
{
    /// <summary>
    /// DrawingView sends FIRST to open a stroke, then CONTINUED or CONTINUED_OUT_OF_FRAME depending
    /// on whether the point is inside the frame, and END with a zero position to close it.
    /// </summary>
    public enum eStrokeType
    {
        FIRST,
        CONTINUED,
        CONTINUED_OUT_OF_FRAME,
        END
    }

    public DrawingScreenDrawEventArgs(eStrokeType zType, Vector2 zPos)
    {
        this.Type = zType;
        this.Pos = zPos;
    }

    public Vector2 Pos { get; private set; }

    public eStrokeType Type { get; private set; }

    public sealed override void PerformInputHandlerHandshake(DrawingScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}

/*
 * Base class for scripted fake touches. Subclasses supply the position and the StartTime–EndTime
 * window, while the shared phase field moves from Stationary to Began, Moved, then Ended or
 * Canceled as TouchSpoofSequence calls StartTouch, Continue, End and Cancel. Reset puts it back to
 * Stationary.
 */
using UnityEngine;

public abstract class BaseTouchSpoof : MonoBehaviour
{
    public virtual bool Valid 
    {
        get { return true; }
    }

    public TouchPhase Phase
    {
        get { return phase; }
    }

    /// <summary>
    /// Stationary means the touch has not started yet; the sequence checks for this before calling
    /// StartTouch.
    /// </summary>
    protected TouchPhase phase = TouchPhase.Stationary;

    public int FingerId
    {
        get { return fingerId; }
    }

    [SerializeField]
    private int fingerId = 0;
    
    public abstract eTouchSpoofType Type { get; }

    public virtual void StartTouch()
    {
        phase = TouchPhase.Began;
    }

    public virtual void Continue(float zTime)
    {
        phase = TouchPhase.Moved;
    }

    public virtual void End()
    {
        phase = TouchPhase.Ended;
    }

    public virtual void Reset()
    {
        phase = TouchPhase.Stationary;
    }

    public virtual void Cancel()
    {
        phase = TouchPhase.Canceled;
    }
    public abstract Vector2 Position();
    public abstract float StartTime { get; }
    public abstract float EndTime { get; }
}

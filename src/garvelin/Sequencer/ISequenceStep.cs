/// <summary>
/// A sequencer step: Begin starts it, Advance is given elapsed time, and HasFinished and
/// RunConcurrently are read back.
/// </summary>
public interface ISequenceStep
{
    bool HasFinished
    {
        get;
    }

    bool RunConcurrently
    {
        get;
    }

    void Begin();
    void Advance( float zDeltaTime );

    string GenerateInspectorDisplayMessage();

    UnityEngine.GameObject gameObject { get; }
}

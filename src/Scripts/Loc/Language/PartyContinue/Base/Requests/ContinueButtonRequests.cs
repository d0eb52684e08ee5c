/// <summary>
/// These are requests for the Party screen that handles transitioning between question portrait and player profiles.
/// </summary>

public class ContinueButtonUpdateLastArrivedTimeRequest : PartyContinueScreenRequest
{
    public ContinueButtonUpdateLastArrivedTimeRequest() : base() { }

    /// <summary>
    /// Carries no data; the class alone selects the PartyContinueScreenRequestProcessor overload
    /// that handles it.
    /// </summary>
    public override void PerformProcessorHandshake(PartyContinueScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public abstract class PartyContinueScreenRequest : GUIRequest
{
    protected PartyContinueScreenRequest() : base() { }

    /// <summary>
    /// Sealed, so every party-continue request enters the GUI processor through its
    /// PartyContinueScreenRequest overload; the abstract handshake below is the second step, which
    /// each concrete class binds to its own overload.
    /// </summary>
    public sealed override void PerformProcessorHandshake(GUIRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
    public abstract void PerformProcessorHandshake(PartyContinueScreenRequestProcessor zProcessor);
}

public class StartGameButtonResetTransitionTimeRequest : PartyContinueScreenRequest
{
    public StartGameButtonResetTransitionTimeRequest() : base() { }
    public sealed override void PerformProcessorHandshake(PartyContinueScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public class StartGameButtonUpdateProportionRequest : PartyContinueScreenRequest
{
    public StartGameButtonUpdateProportionRequest(float zProp) : base()
    {
        // The proportion is stored as given; nothing here clamps or checks its range, so a
        // negative value or NaN reaches the processor unchanged.
        Proportion = zProp;
    }

    public float Proportion { get; private set; }

    public override void PerformProcessorHandshake(PartyContinueScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

public class StartGameButtonUpdateTransitionRequest : PartyContinueScreenRequest
{
    public StartGameButtonUpdateTransitionRequest(bool zIsButtonHeld) : base()
    {
        // The held state travels as one flag, so held and released share this request type.
        IsButtonHeld = zIsButtonHeld;
    }

    public bool IsButtonHeld { get; private set; }

    public sealed override void PerformProcessorHandshake(PartyContinueScreenRequestProcessor zProcessor)
    {
        zProcessor.ProcessRequest(this);
    }
}

/// <summary>
/// Turns each app lifecycle event (start, pause, resume, quit) into the matching request for
/// SystemInterface.ProcessRequest; the start request carries the event's initial screen type.
/// </summary>
public class AppInputHandler : InputHandler
{
	public void HandleEvent(StartAppEvent zE)
	{
		SystemInterface.ProcessRequest(new StartAppRequest(zE.InitialScreenType));
	}

	public void HandleEvent(PauseAppEvent zE)
	{
		SystemInterface.ProcessRequest(new PauseAppRequest());
	}

	public void HandleEvent(ResumeAppEvent zE)
	{
		SystemInterface.ProcessRequest(new ResumeAppRequest());
	}

	public void HandleEvent(QuitAppEvent zE)
	{
		SystemInterface.ProcessRequest(new QuitAppRequest());
	}
}

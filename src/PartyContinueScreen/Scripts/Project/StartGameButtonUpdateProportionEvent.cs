/// <summary>
/// Fill-progress event with its type fixed to UPDATE_PROPORTION and carrying the proportion. Its
/// handshake defers to the base, so handlers receive it through the StartGameButtonGenericEvent
/// overload.
/// </summary>
public class StartGameButtonUpdateProportionEvent : StartGameButtonGenericEvent
{
	public float Proportion { get; private set; }

	public StartGameButtonUpdateProportionEvent(float zProp)
		: base(eType.UPDATE_PROPORTION)
	{
		Proportion = zProp;
	}

	public override void PerformInputHandlerHandshake(PartyContinueScreenInputHandler zHandler)
	{
		base.PerformInputHandlerHandshake(zHandler);
	}
}

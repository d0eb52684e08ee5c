/// <summary>
/// Quick-draw button input event carrying the pressed button's type; its handshake is sealed and
/// passes itself to the quick-draw handler.
/// </summary>
public class QuickDrawPhotoScreenGenericButtonClickedEventArgs : QuickDrawPhotoScreenUserInputEventArgs
{

	public QuickDrawPhotoScreenGenericButtonClickedEventArgs(eQuickDrawPhotoScreenButtonType zType)
	{
		Type = zType;
	}

	public eQuickDrawPhotoScreenButtonType Type { get; private set; }

    public override sealed void PerformInputHandlerHandshake(QuickDrawPhotoScreenInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

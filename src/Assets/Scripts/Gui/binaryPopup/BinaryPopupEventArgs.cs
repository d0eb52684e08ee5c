/// <summary>
/// For handling what intent the cancel button has.
/// </summary>
public class BinaryPopupCancelButtonClickedEventArgs : BinaryPopupOverlayUserInputEventArgs
{
	public BinaryPopupCancelButtonClickedEventArgs(eBinaryPopupIntent zIntent)
	{
		this.Intent = zIntent;
	}

	public eBinaryPopupIntent Intent
	{
		get;
		private set;
	}

	/// <summary>
	/// Passing this with its concrete type makes the handler's cancel-click overload of HandleEvent
	/// run, so the handler needs no type checks.
	/// </summary>
	public override void PerformInputHandlerHandshake(BinaryPopupOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

/// <summary>
/// For handling relayed data of confirm button.
/// </summary>
public class BinaryPopupConfirmButtonClickedEventArgs : BinaryPopupOverlayUserInputEventArgs
{
	/// <summary>
	/// The id and intent are stored as given; no check on null or empty is made here.
	/// </summary>
	public BinaryPopupConfirmButtonClickedEventArgs(string zUgcId, eBinaryPopupIntent zIntent)
	{
		this.UgcId = zUgcId;
		this.Intent = zIntent;
	}

	public string UgcId
	{
		get;
		private set;
	}

	public eBinaryPopupIntent Intent
	{
		get;
		private set;
	}

	public override void PerformInputHandlerHandshake(BinaryPopupOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

/// <summary>
/// Binary-popup inputs take two routes: the sealed override sends them to the general overlay
/// handler, and each subclass must implement the binary-popup overload so its own HandleEvent runs.
/// </summary>
public abstract class BinaryPopupOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(BinaryPopupOverlayInputHandler zHandler);
}

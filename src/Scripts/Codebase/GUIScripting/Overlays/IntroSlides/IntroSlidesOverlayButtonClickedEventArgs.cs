/*
 * Input event asking the intro slides to move to the next or previous slide; the scroll view
 * raises it after a drag that qualifies.
 */
using System;

public class IntroSlidesOverlayButtonClickedEventArgs : IntroSlidesOverlayUserInputEventArgs
{
	public enum eType
	{
		NEXT,
		PREVIOUS
	}

	public IntroSlidesOverlayButtonClickedEventArgs(eType zType)
	{
		Type = zType;
	}

	public eType Type
	{
		get;
		private set;
	}

	public override void PerformInputHandlerHandshake(IntroSlidesOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

/*
 * Carries a camera effect button click to its handlers by double dispatch: the base class passes
 * itself to the general overlay handler, and the click subclass passes itself, with its chosen
 * effect, to the camera-effects panel handler.
 */
using UnityEngine;

/// <summary>
/// User input of a camera effect button click
/// </summary>
public class CameraEffectButtonClickedEventArgs : CameraEffectsPanelOverlayUserInputEventArgs
{
	public CameraEffectButtonClickedEventArgs(eCameraEffect zCameraEffect)
	{
		this.CameraEffect = zCameraEffect;
	}

	public eCameraEffect CameraEffect { get; private set; }

	public sealed override void PerformInputHandlerHandshake(CameraEffectsPanelOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}
}

/// <summary>
/// Base class.
/// </summary>
public abstract class CameraEffectsPanelOverlayUserInputEventArgs : GuiOverlayUserInputEventArgs
{
	public sealed override void PerformInputHandlerHandshake(GuiOverlayInputHandler zHandler)
	{
		zHandler.HandleEvent(this);
	}

	public abstract void PerformInputHandlerHandshake(CameraEffectsPanelOverlayInputHandler zHandler);
}

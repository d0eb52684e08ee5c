/*
 * Serialized inputs shared across device layouts (touch canvases, the zoom indicator,
 * bring-back-tools buttons and flick confirm views), all subscribed to by
 * DrawingScreenUserInputRelayer.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class DrawingScreenSharedUserInputs
{
	[SerializeField] public List<DrawingView> drawingTouchCanvases;
	[SerializeField] public DrawingScreenZoomIndicatorView zoomIndicatorViews;
	[SerializeField] public List<GuiSimpleButtonView> bringBackTools;
	[SerializeField] public List<GuiFlickSoundConfirmView> flickConfirmView;
}

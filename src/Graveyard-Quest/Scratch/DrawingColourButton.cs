/*
 * Colour swatch button that reports its serialized colour when clicked and shows either a flat or
 * a gradient sprite depending on the palette type. BeforeFirstRefresh must run before RefreshView,
 * since only it looks up the ButtonInteractionToggleView that RefreshView uses.
 */
using UnityEngine;

public class DrawingColourButton : GuiGenericButtonView<DrawingScreenColourButtonClickedEventArgs>
{
	[SerializeField] private eDrawingColour colour;
	[SerializeField] private GameObject flatColourSprite;
	[SerializeField] private GameObject gradientColourSprite;

	private ButtonInteractionToggleView buttonView;

	public eDrawingColour Colour { get { return this.colour; } }

	protected override DrawingScreenColourButtonClickedEventArgs BuildEventArgs()
	{
		return new DrawingScreenColourButtonClickedEventArgs(this.colour);
	}

	public void BeforeFirstRefresh()
	{
		this.EnsureButtonInteractionViewFound();
		this.buttonView.BeforeFirstRefresh();
	}

	public void RefreshView(bool zButtonIsToggled, eColourPaletteType zColourPaletteType)
	{
		this.buttonView.RefreshView(zButtonIsToggled);

		// PENCIL shows the flat sprite and BRUSH shows the gradient one; any other palette type
		// leaves both sprites as they were.
		switch (zColourPaletteType)
		{
			case eColourPaletteType.PENCIL:
				this.SetBrushPalette();
				break;
			case eColourPaletteType.BRUSH:
				this.SetSprayPalette();
				break;
			default:
				break;
		}
	}

	private void SetBrushPalette()
	{
		this.flatColourSprite.SetActive(true);
		this.gradientColourSprite.SetActive(false);
	}

	private void SetSprayPalette()
	{
		this.gradientColourSprite.SetActive(true);
		this.flatColourSprite.SetActive(false);
	}

	private void EnsureButtonInteractionViewFound()
	{
		// The component is cached after the first lookup, so repeated BeforeFirstRefresh calls
		// reuse it.
		if (this.buttonView == null)
		{
			this.buttonView = this.GetComponent<ButtonInteractionToggleView>();
		}
	}
}

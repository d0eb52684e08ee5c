/*
 * A toggle-style button that shows its active state by colouring an outline sprite and an overlay
 * sprite. By default the inactive colours are white with zero alpha, which hides both sprites.
 */
using UnityEngine;

public class TakePhotoScreenSimpleToggleButtonView : GuiSimpleButtonView
{
  [SerializeField]
  private UISprite outlineSprite;

  [SerializeField]
  private UISprite toggledOverlaySprite;

  [SerializeField]
  private Color outlineActiveColor = Color.white;

  [SerializeField]
  private Color outlineInactiveColor = new Color(1f, 1f, 1f, 0.0f);

  [SerializeField]
  private Color toggledOverlayActiveColor = Color.white;

  [SerializeField]
  private Color toggledOverlayInactiveColor = new Color(1f, 1f, 1f, 0.0f);

  public void RefreshView(bool zIsActive)
  {
    Color color1 = zIsActive ? this.outlineActiveColor : this.outlineInactiveColor;
    Color color2 = zIsActive ? this.toggledOverlayActiveColor : this.toggledOverlayInactiveColor;
    // Each colour is assigned only when it differs from the current one, so repeated refreshes in
    // the same state write nothing.
    if (this.outlineSprite.color != color1)
      this.outlineSprite.color = color1;
    if (!(this.toggledOverlaySprite.color != color2))
      return;
    this.toggledOverlaySprite.color = color2;
  }
}

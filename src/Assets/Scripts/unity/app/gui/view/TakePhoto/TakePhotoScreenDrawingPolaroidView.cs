/*
 * Shows the captured drawing background on the polaroid. BeforeFirstRefresh makes the widget fully
 * transparent. RefreshPreviewTexture acts only in SHOWING_CAPTURED_IMAGE mode and swaps in the
 * shared DrawingBackgroundImage texture when its TextureId differs from the last one applied.
 */
using UnityEngine;

public class TakePhotoScreenDrawingPolaroidView : MonoBehaviour
{
  [SerializeField]
  private UITexture polaroidTexture;
  private string currentTextureId;

  public void BeforeFirstRefresh()
  {
    GetComponent<UIWidget>().alpha = 0.0f;
  }

  public void RefreshPreviewTexture(eTakePhotoScreenMainAreaMode zNewMode)
  {
    if (zNewMode != eTakePhotoScreenMainAreaMode.SHOWING_CAPTURED_IMAGE)
      return;
    ImageState drawingBackgroundImage = SingletonMonoBehaviour<StateManager>.Instance.AppState.AppImageContainerState.DrawingBackgroundImage;
    if (!(this.currentTextureId != drawingBackgroundImage.TextureId))
      return;
    this.currentTextureId = drawingBackgroundImage.TextureId;
    Texture texture = drawingBackgroundImage.Texture.Texture;
    this.polaroidTexture.mainTexture = texture;
  }
}

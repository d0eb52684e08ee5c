/*
 * Shows the captured preview as a polaroid texture. It is hidden at first and activated when the
 * confirmation is shown, and its texture is refetched on every non-feed refresh.
 */
using UnityEngine;

public class PassPlayTakePhotoScreenPolaroidAreaView : MonoBehaviour
{
  [SerializeField]
  private UITexture polaroidTexture;

  public void BeforeFirstRefresh()
  {
    Deactivate();
  }

  public void RefreshView(ePassPlayTakePhotoScreenFlowState zFlowState)
  {
    if(zFlowState == ePassPlayTakePhotoScreenFlowState.SHOWING_FEED)
    {
      // Feed frames leave the active state and the texture as they are.
      return;
    }
    
    if(zFlowState == ePassPlayTakePhotoScreenFlowState.SHOWING_CONFIRMATION)
    {
      Activate();
    }

    RefreshPreviewTexture();
  }

  public void Deactivate()
  {
    gameObject.SetActive(false);
  }

  public void Activate()
  {
    gameObject.SetActive(true);
  }

  public void RefreshPreviewTexture()
  {
    Texture previewTexture = RetrieveCurrentPreviewTexture();
    
    polaroidTexture.mainTexture = previewTexture;
  }

  private Texture RetrieveCurrentPreviewTexture()
  {
    // The texture comes from DebugTextureProvider, keyed by the pass-play drawing id.
    return DebugTextureProvider.Instance.GetTexture(StateManager.Instance.AppState.PassPlayState.CreationState.DrawingId).Texture;
  }
}

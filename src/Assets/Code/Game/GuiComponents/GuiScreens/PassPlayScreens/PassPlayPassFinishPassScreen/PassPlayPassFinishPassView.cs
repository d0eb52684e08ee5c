/*
 * Forwards setup and per-frame refresh to the finish fill button; setup resets its fill.
 */
using UnityEngine;

public class PassPlayPassFinishPassView : MonoBehaviour
{
  [SerializeField]
  private NguiSpriteFillButtonView finishButton;

  public void BeforeFirstRefresh()
  {
    finishButton.BeforeFirstRefresh();
  }

  public void RefreshView()
  {
    finishButton.RefreshView();
  }
}

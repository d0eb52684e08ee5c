/*
 * Fill button that, after each base refresh, passes the clamped fill proportion to its label view
 * for fading.
 */
using UnityEngine;

public class PassPlayPassSpriteFillButtonView : NguiSpriteFillButtonView 
{
  [SerializeField]
  private PassPlayPassScreenButtonLabelView labelView;

  public override void RefreshView()
  {
    base.RefreshView();

    labelView.RefreshView(Proportion);
  }
}

/*
 * Timer variant that also puts a configured reset text into its countdown label on first refresh.
 */
using UnityEngine;

public class PassPlayPassTimedPassView : PassPlayPassTimedBaseView
{
  [SerializeField]
  private UILabelTabMo countdownNum;
  [SerializeField]
  private string labelReset;

  public override void BeforeFirstRefresh()
  {
    base.BeforeFirstRefresh();
    countdownNum.Value.text = labelReset;
  }
}

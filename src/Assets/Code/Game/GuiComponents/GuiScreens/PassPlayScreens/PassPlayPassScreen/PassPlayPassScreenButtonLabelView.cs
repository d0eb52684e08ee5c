/*
 * Fades the button label as the fill proportion rises.
 */
using UnityEngine;

public class PassPlayPassScreenButtonLabelView : MonoBehaviour 
{
  private const float FLIP_NUMBER = 1.0f; 

  [SerializeField]
  private UIWidget buttonLabel;

  [SerializeField]
  private float speedOffset = 2;

  public void RefreshView(float zProportion)
  {
    // With speedOffset 2, proportion 0.25 gives alpha 0.5 and proportion 0.5 gives 0.
    buttonLabel.alpha = FLIP_NUMBER - (zProportion * speedOffset);
  }
}

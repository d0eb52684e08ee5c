/*
 * One row per pass screen state: the object shown for it, plus flags for the start/continue and
 * finish buttons.
 */
using System;
using UnityEngine;

[Serializable]
public class PassPlayPassScreenStateConfig 
{
  [SerializeField]
  public ePassPlayPassScreenState state;
  [SerializeField]
  public bool shouldHaveContinueButton;
  [SerializeField]
  public bool shouldHaveFinishButton;
  [SerializeField]
  public GameObject screenType;
}

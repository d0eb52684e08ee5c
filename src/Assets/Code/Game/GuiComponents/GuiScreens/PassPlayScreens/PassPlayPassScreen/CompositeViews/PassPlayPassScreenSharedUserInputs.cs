/*
 * The two countdowns whose TimerFinished events the relayer treats like a next-player click.
 */
using System;
using UnityEngine;

[Serializable]
public class PassPlayPassScreenSharedUserInputs 
{
  [SerializeField]
  public PassPlayPassTimedPassView timedPassView;
  [SerializeField]
  public PassPlayPassTimedStartDrawingView timedDrawingPassView;
}

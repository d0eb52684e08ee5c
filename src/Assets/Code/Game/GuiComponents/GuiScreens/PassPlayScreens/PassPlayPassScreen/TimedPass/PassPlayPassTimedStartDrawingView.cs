/*
 * Uses the base countdown behaviour unchanged, under its own type, for the start-drawing
 * countdown.
 */
using UnityEngine;

public class PassPlayPassTimedStartDrawingView : PassPlayPassTimedBaseView
{
  
}

/*
 * Carries an eUgcChallengeType and a Unity screen Rect for a popover, both fixed at construction,
 * to the UGC processor's overload for this type.
 */
using UnityEngine;

public class ShareShelvedUgcCreationRequest : UGCRequest
{
  public ShareShelvedUgcCreationRequest(eUgcChallengeType zType, Rect zPopoverScreenRect)
  {
    Type = zType;
    PopoverScreenRect = zPopoverScreenRect;
  }

  public eUgcChallengeType Type { get; private set; }
  public Rect PopoverScreenRect { get; private set; }

  //----------------------------------------------------  
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}

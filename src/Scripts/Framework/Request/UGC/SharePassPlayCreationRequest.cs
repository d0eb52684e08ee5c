/*
 * Carries only a Unity screen Rect for a popover to the UGC processor's ProcessRequest overload
 * for this type.
 */
using UnityEngine;

public class SharePassPlayCreationRequest : UGCRequest
{
  public SharePassPlayCreationRequest(Rect zPopoverScreenRect)
  {
    PopoverScreenRect = zPopoverScreenRect;
  }

  public Rect PopoverScreenRect { get; private set; }

  //----------------------------------------------------  
  public override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}

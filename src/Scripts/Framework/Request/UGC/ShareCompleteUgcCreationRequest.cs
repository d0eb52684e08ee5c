/*
 * Carries a UGC creation id and a Unity screen Rect for a popover, both fixed at construction, to
 * the UGC processor's overload for this type.
 */
using UnityEngine;

public class ShareCompleteUgcCreationRequest : UGCRequest
{
  public ShareCompleteUgcCreationRequest(string zUgcCreationId, Rect zPopoverScreenRect)
  {
    UgcCreationId = zUgcCreationId;
    PopoverScreenRect = zPopoverScreenRect;
  }

  public string UgcCreationId { get; private set; }
  public Rect PopoverScreenRect { get; private set; }

  //----------------------------------------------------  
  public sealed override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}

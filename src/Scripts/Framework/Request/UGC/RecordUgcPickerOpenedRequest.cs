/*
 * Carries a DateTime, fixed at construction, to the UGC processor's ProcessRequest overload for
 * this type.
 */
using System;

public class RecordUgcPickerOpenedRequest : UGCRequest
{
  public RecordUgcPickerOpenedRequest(DateTime zDateTime)
  {
    DateTime = zDateTime;
  }

  public DateTime DateTime { get; private set; }

  //----------------------------------------------------
  public override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}

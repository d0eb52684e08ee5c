/*
 * Carries no data. The handshake routes it to the UGC processor's overload for this type.
 */
using UnityEngine;

public class UgcCreateHubCloseCreationIndividualViewRequest : UGCRequest
{
  public UgcCreateHubCloseCreationIndividualViewRequest()
  {
  }

  public override void PerformProcessorHandshake(UGCRequestProcessor zProcessor)
  {
    zProcessor.ProcessRequest(this);
  }
}

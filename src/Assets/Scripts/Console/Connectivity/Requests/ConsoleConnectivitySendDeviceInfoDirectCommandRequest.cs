/*
 * A direct command with no data. It reaches the connectivity processor by overriding the empty
 * base handshake with its own call.
 */
using UnityEngine;

  public class ConsoleConnectivitySendDeviceInfoDirectCommandRequest : ConsoleConnectivityDirectCommandRequest
  {
      public ConsoleConnectivitySendDeviceInfoDirectCommandRequest() { }

      public override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
      {
          zProcessor.ProcessRequest(this);
      }
  }

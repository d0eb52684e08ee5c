using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// A console address typed on the manual IP screen: the app's request processors judge it (IPUtil via
// ConsoleConnectivityRequestProcessor into the connectivity state), and the screen asks to connect only to a valid one.
public class LinkManualIpTests
{
    // Passes the typed address and the address check to the app's EventProcessorSystem; keeps the rest (sounds, screen
    // changes, the connect itself) as asked for.
    private sealed class Requests : IInputHandlerEventProcessorProvider
    {
        public readonly List<Request> Sent = new List<Request>();
        public EventProcessorSystem System;

        public void ProcessRequest(Request zR)
        {
            Sent.Add(zR);
            // Only the address and its check reach the app's processors. The connect and other
            // requests are just recorded, so no link is opened.
            if (zR is ManualIpEntryScreenSetIpRequest || zR is ConsoleConnectivitySendInformationStringRequest) System.ProcessRequest(zR);
        }
    }

    [Fact]
    public void OnlyAWellFormedAddressIsTakenAndConnectedTo()
    {
        GameObject root = LinkRig.Scene(typeof(OneRPCConsoleConnectivityWorker), typeof(EventProcessorSystem));
        Requests requests = new Requests { System = root.GetComponentInChildren<EventProcessorSystem>() };
        try
        {
            // The handler acts on the current screen, so it is set to the manual IP screen first.
            StateManager.Instance.AppState.WritableGuiState.CurrentScreen = new ManualIpEntryScreenState(string.Empty);
            ManualIpEntryScreenInputHandler handler = new ManualIpEntryScreenInputHandler();
            handler.SetSystemInterfaceReference(requests);

            // Empty, three parts, a part over 255, and a valid address.
            foreach ((string ip, bool valid) in new[] { ("", false), ("192.168.1", false), ("192.168.1.300", false), ("192.168.1.20", true) })
            {
                // Cleared so each case's CONNECT check sees only its own requests.
                requests.Sent.Clear();
                handler.HandleEvent(new ManualIpEntryScreenSubmitIPEventArgs(ip));
                handler.HandleEvent(new ManualIpEntryScreenConnectButtonClickedEventArgs());

                DebugConsoleConnectivityState state = StateManager.Instance.ConsoleConnectivityState;
                // The state keeps the typed text even when it is not valid.
                Assert.Equal((ip, valid), (state.Ip, state.IpIsValid));
                Assert.Equal(valid, requests.Sent.OfType<ConsoleConnectivityActionRequest>().Any(r => r.Type == ConsoleConnectivityActionRequest.eType.CONNECT));
            }
        }
        finally
        {
            // In finally, so the scene is gone even when an assert fails.
            Object.DestroyImmediate(root);
        }
    }
}

/*
 * A connectivity request holding a read-only collection of AvailableConsole entries, stored by
 * reference as passed. Its sealed handshake delivers it to the processor's overload for this type.
 */
using System.Collections.ObjectModel;

  public class ConsolesDiscoveredUpdateRequest : ConsoleConnectivityRequest
  {
      public ConsolesDiscoveredUpdateRequest(System.Collections.ObjectModel.ReadOnlyCollection<AvailableConsole> consoles)
          : base()
      {
          AvailableConsoles = consoles;


      }

      public ReadOnlyCollection<AvailableConsole> AvailableConsoles { get; private set; }
      public sealed override void PerformProcessorHandshake(ConsoleConnectivityRequestProcessor zProcessor)
      {
          zProcessor.ProcessRequest(this);
      }
  }

/*
 * Publishes the consoles seen by the discovery component as AvailableConsole entries. It does this
 * either by polling the discovery results each frame or, through registered cheats, by inventing
 * fake consoles. Polling runs only while discovery is enabled, and an event is raised only when
 * the discovered list differs from the last snapshot. Turning discovery on from off first
 * publishes an empty list, so listeners drop stale entries.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class ConsoleDiscoveryEventRaiser : MonoBehaviour {

    [SerializeField]
    private PS4Discovery ps4Discovery;

    bool amActive = false;
    /// <summary>
    /// Snapshot of the last published discovery results, compared against the live list each frame.
    /// </summary>
    List<PS4Discovery.PS4Info> lastPS4s = new List<PS4Discovery.PS4Info>();
    
    protected WrappedEvent<ConsolesDiscoveredEventArgs> consolesDiscoveredEvent = new WrappedEvent<ConsolesDiscoveredEventArgs>();
    public IListenableEvent<ConsolesDiscoveredEventArgs> ConsolesDiscoveredEvent { get { return consolesDiscoveredEvent; } }

    // Use this for initialization
    void Start () {
        StaticCheatObject.RegisterForCheat("Debug/Consoles/OfflineFakeConsolesDiscovered", FakeConsolesConnected);
        StaticCheatObject.RegisterForCheat("Debug/Consoles/OneOfflineFakeConsoleDiscovered", OneFakeConsoleConnected);
        StaticCheatObject.RegisterForCheat("Debug/Consoles/Sig Ps4 Discovered", SigConsoleConnected);
    }

    void FakeConsolesConnected()
    {
        List<AvailableConsole> newConsoles;
        newConsoles = new List<AvailableConsole>();

        // The upper bound is exclusive for integers, so this makes between 2 and 29 fake consoles.
        int numFakeConsoles = UnityEngine.Random.Range(2, 30);

        for (int i = 0; i < numFakeConsoles; i++ )
        {
            string fakeIP = "192.168.3." + i;
            string fakeName = "Fake_" + i;
            // Every third entry, starting with the first, reports a different app name, so
            // listeners also see consoles not running this app; with 5 consoles, entries 0 and 3
            // get it.
            string appName = (i % 3 == 0) ? "notmyapp" : ConsoleConnectivityDataSingleton.Instance.PS4AppName;

            AvailableConsole console = new AvailableConsole(fakeName, fakeIP, appName);
            newConsoles.Add(console);
        }

        consolesDiscoveredEvent.Trigger(new ConsolesDiscoveredEventArgs(newConsoles.AsReadOnly()));
    }

    void OneFakeConsoleConnected()
    {
        List<AvailableConsole> newConsoles;
        newConsoles = new List<AvailableConsole>();

        string fakeIP = "192.168.3." + 1;
        string fakeName = "Fake_" + 1;
        string appName = ConsoleConnectivityDataSingleton.Instance.PS4AppName;

        AvailableConsole console = new AvailableConsole(fakeName, fakeIP, appName);
        newConsoles.Add(console);

        consolesDiscoveredEvent.Trigger(new ConsolesDiscoveredEventArgs(newConsoles.AsReadOnly()));
    }

    void SigConsoleConnected()
    {
        List<AvailableConsole> newConsoles;
        newConsoles = new List<AvailableConsole>();

        string fakeIP = "192.168.3.250";
        string fakeName = "PS4-371 (fake)";
        string appName = ConsoleConnectivityDataSingleton.Instance.PS4AppName;

        AvailableConsole console = new AvailableConsole(fakeName, fakeIP, appName);
        newConsoles.Add(console);

        consolesDiscoveredEvent.Trigger(new ConsolesDiscoveredEventArgs(newConsoles.AsReadOnly()));
    }

    // Update is called once per frame
    void Update () {
        if (!amActive)
            return;
        List<PS4Discovery.PS4Info> currentPS4s = ps4Discovery.LastDiscoveredPS4s;
        bool different = !ListUtil.Same(currentPS4s, lastPS4s);
        if (different)
        {
            // A copy is stored so later changes to the list that discovery returns cannot alter
            // the snapshot.
            lastPS4s = new List<PS4Discovery.PS4Info>(currentPS4s);

            List<AvailableConsole> newConsoles;
            newConsoles = new List<AvailableConsole>();

            for (int i = 0; i < lastPS4s.Count; i++)
            {
                newConsoles.Add(new AvailableConsole(lastPS4s[i].Name, lastPS4s[i].IPAddress, lastPS4s[i].RunningAppName));
            }

            consolesDiscoveredEvent.Trigger(new ConsolesDiscoveredEventArgs(newConsoles.AsReadOnly()));
        }
	}

    public void SetEnableDiscovery(bool enable)
    {
        ps4Discovery.SetActive(enable);
        // Only the off-to-on transition resets, so calling this again with true neither clears the
        // list nor raises the empty event again.
        if (amActive == false && enable == true) {
            // Reset to no consoles
            lastPS4s.Clear();
            List<AvailableConsole> newConsoles;
            newConsoles = new List<AvailableConsole>();

            consolesDiscoveredEvent.Trigger(new ConsolesDiscoveredEventArgs(newConsoles.AsReadOnly()));
        }

        amActive = enable;
    }

    public bool IsDiscoveryEnabled() {
        return amActive;
    }
}

/*
 * Unity singleton that looks after on-disk state under Application.persistentDataPath, where app
 * state, telemetry and permissions each have their own JSON file handled by
 * DebugAppStateSerialisationHelper. At Start it registers debug cheats and loads permissions and
 * telemetry from disk, falling back to new objects. It then sends the UGC load request, replaces
 * the app state with a fresh one, starts the app and finally feeds command-line requests through
 * the EventProcessorSystem. On pause and on quit it saves telemetry and permissions directly and
 * sends a SerialiseStateAppRequest for the app state.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine;

public class DebugAppStateSerialiser : SingletonMonoBehaviour<DebugAppStateSerialiser>
{
    public enum eReloadedPlayerType
    {
        NONE,
        DISCONNECTED,
        CONNECTED
    }

    private string lastSaveFile;

    private AppState loadedState;

    /// <summary>
    /// The three paths share one directory and differ only in file name; each is rebuilt on every
    /// access.
    /// </summary>
    private string AppJSONFilePath => Application.persistentDataPath + "/WhoYouKnow.json";

    private string AppTelemetryJSONFilePath => Application.persistentDataPath + "/WhoYouKnowTelemetry.json";

    private string PermissionsStateJSONFilePath => Application.persistentDataPath + "/WhoYouKnowPermissions.json";

    private void Start()
    {
        StaticCheatObject.RegisterForCheat("Debug/AppState/Load state", DebugLoadState, KeyCode.None);
        StaticCheatObject.RegisterForCheat("Debug/AppState/Save state", SaveState, KeyCode.None);
        StaticCheatObject.RegisterForCheat("Debug/AppState/CompareViaLoad", Compare, KeyCode.None);
        StaticCheatObject.RegisterForCheat("Debug/AppState/Clean state", Clean, KeyCode.None);
        StaticCheatObject.RegisterForCheat("Debug/AppState/Clean telemetry", DebugCleanTelemetry, KeyCode.None);
        StaticCheatObject.RegisterForCheat("Debug/AppState/Clean permissions", DebugCleanPermissions, KeyCode.None);
        // Permissions are set before the UGC load request is sent. The app state is replaced and
        // the app started before ParseCommandLine runs, so command-line requests are processed
        // against that fresh state.
        LoadPermissionsData();
        LoadUGCState();
        LoadAppData();
        LoadTelemetryData();
        ParseCommandLine();
    }

    private void LoadUGCState()
    {
        // Requires an EventProcessorSystem in the loaded scenes; FindObjectOfType gives null
        // otherwise.
        EventProcessorSystem eventProcessorSystem =
            Object.FindObjectOfType<EventProcessorSystem>();
        eventProcessorSystem.ProcessRequest(new LoadUGCAppRequest());
    }

    private void StartApp()
    {
        AppWorker appWorker = FindObjectOfType<AppWorker>();
        appWorker.HandleAppStart();
    }

    private void LoadAppData()
    {
        // Startup never reads AppJSONFilePath. Clean builds a new AppState and writes it over the
        // file, so a saved app state is only read back by the Load state and CompareViaLoad
        // cheats.
        Clean();
    }

    private void ParseCommandLine()
    {
        List<Request> list = CommandLineArgumentsHelper.ParseCommandLineArguments();
        EventProcessorSystem eventProcessorSystem = Object.FindObjectOfType<EventProcessorSystem>();
        foreach (Request item in list)
        {
            eventProcessorSystem.ProcessRequest(item);
        }
    }

    private void LoadTelemetryData()
    {
        AppTelemetryState appTelemetryState = LoadAppTelemetryState();
        // A missing, empty or unparsable file gives null, and a default AppTelemetryState is used
        // instead.
        if (appTelemetryState == null)
        {
            appTelemetryState = new AppTelemetryState();
        }

        SingletonMonoBehaviour<StateManager>.Instance.SetAppTelemetryState(appTelemetryState);
    }

    private void LoadPermissionsData()
    {
        PermissionsState permissionsState = LoadPermissionsState();
        if (permissionsState == null)
        {
            permissionsState = new PermissionsState();
        }

        // PostLoad runs on both a loaded and a newly built object, so its setup is present either
        // way; DebugCleanPermissions repeats the same step.
        permissionsState.PostLoad();
        SingletonMonoBehaviour<StateManager>.Instance.SetPermissionsState(permissionsState);
    }

    private void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            OnPaused();
        }
        else
        {
            OnResumed();
        }
    }

    private void OnApplicationQuit()
    {
        OnQuit();
    }

    private void OnPaused()
    {
        // Telemetry and permissions are written synchronously here, while the app state is left to
        // the SerialiseStateAppRequest.
        SaveTelemetry();
        SavePermissions();
        EventProcessorSystem eventProcessorSystem =
            Object.FindObjectOfType<EventProcessorSystem>();
        eventProcessorSystem.ProcessRequest(new SerialiseStateAppRequest());
    }

    private void OnResumed()
    {
    }

    private void OnQuit()
    {
        EventProcessorSystem requestProcessorManager = Object.FindObjectOfType<EventProcessorSystem>();
        // When quitting during a party game, a new GuiState replaces the current one before the
        // serialise request is sent, so that request sees the replaced GUI state.
        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.IsInPartyGame())
        {
            CleanGuiState();
        }

        requestProcessorManager.ProcessRequest(new SerialiseStateAppRequest());
        SaveTelemetry();
        SavePermissions();
        // QuitAppRequest goes last, after every save has been issued.
        requestProcessorManager.ProcessRequest(new QuitAppRequest());
    }

    private void Clean()
    {
        AppState appState = new AppState();
        // SaveState writes the new state to disk immediately, replacing the previous file, and
        // only then is AppWorker asked to start the app.
        SingletonMonoBehaviour<StateManager>.Instance.SetAppState(appState);
        SaveState();
        StartApp();
    }

    private void DebugCleanTelemetry()
    {
        AppTelemetryState appTelemetryState = new AppTelemetryState();
        SingletonMonoBehaviour<StateManager>.Instance.SetAppTelemetryState(appTelemetryState);
        SaveTelemetry();
    }

    private void DebugCleanPermissions()
    {
        PermissionsState permissionsState = new PermissionsState();
        permissionsState.PostLoad();
        SingletonMonoBehaviour<StateManager>.instance.SetPermissionsState(permissionsState);
        SavePermissions();
    }

    private void CleanGuiState()
    {
        AppState appState = SingletonMonoBehaviour<StateManager>.Instance.AppState;
        // Assigns through the IWritableAppState interface that AppState implements.
        IWritableAppState writableState = appState;
        GuiState guiState = new GuiState();
        writableState.GuiState = guiState;
    }

    private AppState LoadAppState()
    {
        AppState result = DebugAppStateSerialisationHelper.LoadState<AppState>(AppJSONFilePath);
        return result;
    }

    private AppTelemetryState LoadAppTelemetryState()
    {
        AppTelemetryState result =
            DebugAppStateSerialisationHelper.LoadState<AppTelemetryState>(AppTelemetryJSONFilePath);
        return result;
    }

    private PermissionsState LoadPermissionsState()
    {
        PermissionsState result =
            DebugAppStateSerialisationHelper.LoadState<PermissionsState>(PermissionsStateJSONFilePath);
        return result;
    }

    private void SaveState()
    {
        AppState appState = SingletonMonoBehaviour<StateManager>.Instance.AppState;
        // BeforeSerialisation runs on SerialisationData before the write; the telemetry and
        // permissions saves have no such step.
        appState.SerialisationData.BeforeSerialisation();
        DebugAppStateSerialisationHelper.SaveState(appState, AppJSONFilePath);
    }

    private void SaveTelemetry()
    {
        AppTelemetryState appTelemetryState = SingletonMonoBehaviour<StateManager>.Instance.AppTelemetryState;
        DebugAppStateSerialisationHelper.SaveState(appTelemetryState, AppTelemetryJSONFilePath);
    }

    private void SavePermissions()
    {
        PermissionsState permissionsState = SingletonMonoBehaviour<StateManager>.Instance.PermissionsState;
        DebugAppStateSerialisationHelper.SaveState(permissionsState, PermissionsStateJSONFilePath);
    }

    private bool VerifyCurrentScreenIsNotBogus(AppState zAppState)
    {
        if (zAppState == null)
        {
            return false;
        }

        if (zAppState.GuiState == null)
        {
            return false;
        }

        if (zAppState.GuiState.CurrentScreen == null && !zAppState.PartyGameState.IsInPartyGame())
        {
            return false;
        }

        return true;
    }

    private void Compare()
    {
        // Keeps the loaded state in loadedState and diffs it against the live one. CompareStates
        // does nothing if either state is null, for example when the file is missing.
        loadedState = LoadAppState();
        CompareStates(SingletonMonoBehaviour<StateManager>.Instance.AppState, loadedState);
    }

    private void DebugLoadState()
    {
        AppState appState = LoadAppState();
        SingletonMonoBehaviour<StateManager>.Instance.SetAppState(appState);
    }

    private void CompareStates(SaveableState zOldState, SaveableState zNewState)
    {
        if (zOldState == null)
        {
            return;
        }

        if (zNewState == null)
        {
            return;
        }

        DebugJSONHelper.CompareStates(zOldState, zNewState, null);
    }
}

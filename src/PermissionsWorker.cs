using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
///     Game element that checks the permissions of the device and triggers events that pop up the necessary
///     permission screens.
///     Maintains a queue of permissions which can run in priority order.
/// </summary>
public class PermissionsWorker : MonoBehaviour
{
    // Used to send the popup and permission requests.
    private EventProcessorSystem system = null;

    // Triggered when a permission request has completed
    private WrappedEvent<PermissionsEventArgs> permissionsEvent = new WrappedEvent<PermissionsEventArgs>();

    // The interval at which to update state
    [SerializeField]
    private float updatePeriod = 1.0f;

    // Timer for the state updates
    private float timer = 10.0f;

    // The list of permissions we are able to work with
    [SerializeField]
    private List<AppPermission> permissions = new List<AppPermission>();

    // Internal state for the worker
    private PermissionsWorkerState workerState = new PermissionsWorkerState();


    /// <summary>
    /// Raised when a permission request has completed.
    /// </summary>
    public IListenableEvent<PermissionsEventArgs> PermissionsEvent
    {
        get
        {
            return permissionsEvent;
        }
    }

    private IWritablePermissionsState Writable
    {
        get
        {
            return SingletonMonoBehaviour<StateManager>.Instance.PermissionsState;
        }
    }

    /// <summary>
    /// Listeners and cheats are registered once here. The startup update reads the system state
    /// before the first queue is built.
    /// </summary>
    private void Start()
    {
        system = FindObjectOfType<EventProcessorSystem>();

        DevicePermissionsPlugin.OnPermissionRequestResult.RegisterListener(PermissionRequestCallback);
        DevicePermissionsPlugin.OnAppSettingsVisited.RegisterListener(AppSettingsVisitedCallback);

        StaticCheatObject.RegisterForCheat("Plugins/Permissions/LogState",
            LogState);

        StaticCheatObject.RegisterForCheat("Plugins/Permissions/LogWorkerState",
            LogWorkerState);

        // Force an update on startup to get the current state
        UpdateAllPermissions();
    }

    /// <summary>
    /// Drives the worker state machine one step per frame. Each early return leaves workerState
    /// untouched, so a queue in progress resumes once the app is ready.
    /// </summary>
    private void Update()
    {
        // Only care about Android 23+ so bail out if we ain't so they end up with INVALID type.
        if (!DevicePermissionsPlugin.GetAppVersionCompatibleWithPermissions())
        {
            return;
        }

        // Don't show popups while the intro slides are open
        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.OverlayStateContainer.IsOverlayOpen(
                eGuiOverlayType.INTRO_SLIDES))
        {
            return;
        }

        // Wait until main menu has been shown
        if (SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType ==
            eGuiScreenType.STARTUP)
        {
            return;
        }

        // Wait until we are not mid screen transition
        var transitioningScreenState = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen as TransitioningGuiScreenState;
        
        // CurrentScreen must be a TransitioningGuiScreenState here. Any other type gives null from
        // the cast and this access throws.
        if (transitioningScreenState.IsMidTransition)
        {
            return;
        }


        // Now in the app so we are good to go
        switch (workerState.State)
        {
            case PermissionsWorkerState.eState.IDLE:
                BuildQueue();
                break;
            case PermissionsWorkerState.eState.START_QUEUE:
                StartQueue();
                break;
            case PermissionsWorkerState.eState.PROCESS_NEXT_ELEMENT:
                ProcessNextElement();
                break;
            case PermissionsWorkerState.eState.WAIT_FOR_POPUP:
            case PermissionsWorkerState.eState.WAIT_FOR_ELEMENT:
                // Passive wait
                break;
        }
    }

    /// <summary>
    ///     Called when the critical app permissions popup has been confirmed.
    /// </summary>
    public void AppCriticalPermissionsPopupConfirmed()
    {
        // For a critical permission element the queue is rebuilt, as handling it may have changed the state of other permissions.
        if (PermissionIsCritical(workerState.Next.permission))
        {
            RefreshQueue();

            // The queue ended during the refresh so there is nothing left to mark as processed.
            if (!workerState.HaveQueue)
            {
                return;
            }
        }

        // Once app permission popup has been confirmed we need to mark the popup as processed
        workerState.PopupProcessed();
    }

    /// <summary>
    ///     Ends the queue when the app permission popup is cancelled.
    /// </summary>
    public void AppPermissionPopupCancelled()
    {
        workerState.QueueEnded();
    }

    /// <summary>
    ///     Ensures the permission.
    /// </summary>
    /// <param name="zType">The type.</param>
    public void EnsurePermission(eAppPermissionType zType)
    {
        // zType must be in the serialized list. Find returns null otherwise, and GetState then
        // throws.
        AppPermission permission = permissions.Find(p => p.Type == zType);

        AppPermission.eState state = permission.GetState(true, true);

        // Any other state leaves the current queue untouched.
        switch (state)
        {
            case AppPermission.eState.NEED_APP_SETTINGS:
            case AppPermission.eState.NEED_SYSTEM_POPUP:
                var ensureQueue = new List<PermissionQueueElement>();

                PermissionQueueElement ensureElement = new PermissionQueueElement()
                {
                    permission = zType, state = state
                };

                ensureQueue.Add(ensureElement);

                workerState.NewQueue(ensureQueue);

                break;
        }
    }

    private void StartQueue()
    {
        // Update calls this every frame while in START_QUEUE, so QueueStarted must follow the
        // popup request.
        PermissionQueueElement element = workerState.Next;

        bool isCritical = PermissionIsCritical(element.permission);

        if (isCritical)
        {
            AppPermissionsHelper.OpenCriticalAppPermissionsPopup(system);
        }
        else
        {
            AppPermissionsHelper.OpenNonCriticalAppPermissionsPopup(system, element.permission);
        }

        // The counter is bumped after the popup is opened. That is why the first showing still
        // sees 0.
        workerState.QueueStarted();
        IWritablePermissionsState writable = SingletonMonoBehaviour<StateManager>.Instance.PermissionsState;

        writable.NumTimesSeenAppPopup++;
    }

    private void ProcessNextElement()
    {
        PermissionQueueElement target = workerState.Next;

        switch (target.state)
        {
            case AppPermission.eState.NEED_APP_SETTINGS:
                AppPermissionsHelper.OpenSystemSettings(system);
                break;
            case AppPermission.eState.NEED_SYSTEM_POPUP:
                AppPermissionsHelper.OpenSystemPopup(system, target.permission);
                break;
        }

        // Like QueueStarted, this must follow the request so the settings or system popup is not
        // reopened next frame.
        workerState.ProcessingElement();
    }


    private void BuildQueue()
    {
        // timer starts at 10, above updatePeriod, so the first IDLE frame queries the plugin.
        // After that it queries at most once per updatePeriod. At 60 fps with a period of 1.0, the
        // timer passes 1.0 on the 61st frame after a reset.
        timer += Time.deltaTime;

        bool refreshPlugin = false;

        if (timer > updatePeriod)
        {
            timer = 0;
            refreshPlugin = true;
        }

        List<PermissionQueueElement> elements = BuildRequestList(refreshPlugin);

        // With nothing to request the worker stays IDLE and checks again next frame.
        if (elements.Count > 0)
        {
            workerState.NewQueue(elements);
        }
    }

    private void RefreshQueue()
    {
        List<PermissionQueueElement> elements = BuildRequestList(true);

        if (elements.Count <= 0)
        {
            workerState.QueueEnded();
        }
        else
        {
            workerState.UpdateQueue(elements);
        }
    }

    /// <summary>
    /// Only states that need user action become elements. Their order follows the serialized
    /// permissions list, which gives the queue its priority.
    /// </summary>
    private List<PermissionQueueElement> BuildRequestList(bool zSystemCheck)
    {
        var elements = new List<PermissionQueueElement>();
        for (int i = 0; i < permissions.Count; i++)
        {
            AppPermission p = permissions[i];

            AppPermission.eState state = p.GetState(zSystemCheck, false);

            switch (state)
            {
                case AppPermission.eState.NEED_APP_SETTINGS:
                case AppPermission.eState.NEED_SYSTEM_POPUP:
                    elements.Add(new PermissionQueueElement() {permission = p.Type, state = state});
                    break;
            }
        }

        return elements;
    }

    // Updates each permission from the system
    private void UpdateAllPermissions()
    {
        for (int i = 0; i < permissions.Count; i++)
        {
            permissions[i].UpdateSystemPermission();
        }
    }

    /// <summary>
    /// Types absent from the list count as non-critical. If a type appears twice, the last entry
    /// wins.
    /// </summary>
    private bool PermissionIsCritical(eAppPermissionType zType)
    {
        bool critical = false;
        for (int i = 0; i < permissions.Count; i++)
        {
            if (permissions[i].Type == zType)
            {
                critical = permissions[i].Critical;
            }
        }

        return critical;
    }

    private void PermissionRequestCallback(PermissionRequestResult zResult)
    {
        // Success takes precedence over permaBan. Neither flag means DENIED.
        eAppPermissionState result = eAppPermissionState.DENIED;

        if (zResult.success)
        {
            result = eAppPermissionState.ALLOWED;
        }
        else if (zResult.permaBan)
        {
            result = eAppPermissionState.PERMA_BAN;
        }


        SingletonMonoBehaviour<StateManager>.Instance.WritablePermissionsState.SetPermissionState(zResult.permission,
            result);

        // The state is stored before the element is marked processed and before listeners are
        // told. Listeners therefore read the new value.
        workerState.ElementProcessed();


        permissionsEvent.Trigger(new PermissionRequestCompleteEvent(zResult.permission, result));
    }

    /// <summary>
    ///     Called when the app settings have been visited.
    /// </summary>
    private void AppSettingsVisitedCallback()
    {
        for (int i = 0; i < permissions.Count; i++)
        {
            permissions[i].UpdateSystemPermission();
        }

        // Visiting settings ends the whole queue instead of advancing to the next element.
        workerState.QueueEnded();
    }


    /// <summary>
    ///     Logs the state.
    /// </summary>
    private void LogState()
    {
        foreach (eAppPermissionType type in Enum.GetValues(typeof (eAppPermissionType)))
        {
            if (type == eAppPermissionType.INVALID)
            {
                continue;
            }

            eAppPermissionState state = SingletonMonoBehaviour<StateManager>.Instance.PermissionsState.GetPermissionState(type);
        }
    }

    private void LogWorkerState()
    {
    }
}

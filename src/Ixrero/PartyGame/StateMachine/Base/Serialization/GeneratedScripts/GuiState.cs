/*
 * Top-level GUI state. The current screen, the overlay container and a recording stack of visited
 * screens are serialized. The screen history and the set of blocking async process identifiers are
 * runtime-only. Readers use the public getters, and changes go through the explicit
 * IWritableGuiState members. Setting CurrentScreen through that interface also appends the
 * screen's type to history, and RecordScreen and PopPreviousScreen push onto and take from the
 * stack.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Newtonsoft.Json;
using System;

[Serializable]
[JsonObject(MemberSerialization.OptIn)]
public class GuiState : SaveableState, IWritableGuiState
{
    [JsonProperty]
    private GuiScreenState currentScreen;
    [JsonProperty]
    private GuiOverlayStateContainer overlayStateContainer;
    [JsonProperty]
    private GuiScreenStateRecordingStack stack;

    /// <summary>
    /// Identifiers of async processes that block the GUI. RegisterBlockingAsyncProcess keeps this
    /// list free of duplicates. Not serialized.
    /// </summary>
    private List<string> blockingAsyncProcesses;
    /// <summary>
    /// Screen types in the order they were set as current. Not serialized.
    /// </summary>
    private List<eGuiScreenType> history;

    /// <summary>
    /// Unlike the parameterless constructor, this one creates no overlay container and does not
    /// read zInitialScreen. currentScreen stays null until it is set through IWritableGuiState.
    /// </summary>
    public GuiState(eGuiScreenType zInitialScreen)
    {
        stack = new GuiScreenStateRecordingStack();
        blockingAsyncProcesses = new List<string>();
        history = new List<eGuiScreenType>();
    }

    public GuiState()
    {
        stack = new GuiScreenStateRecordingStack();
        overlayStateContainer = new GuiOverlayStateContainer();
        blockingAsyncProcesses = new List<string>();
        history = new List<eGuiScreenType>();
    }

    public GuiScreenState CurrentScreen
    {
        get
        {
            return currentScreen;
        }
    }

    public GuiOverlayStateContainer OverlayStateContainer
    {
        get
        {
            return overlayStateContainer;
        }
    }
    public IWritableGuiOverlayStateContainer WritableOverlayStateContainer
    {
        get
        {
            return overlayStateContainer;
        }
    }

    /// <summary>
    /// Delegates to the recording stack.
    /// </summary>
    public GUIScreenStateRecording PeekPreviousScreen()
    {
        return stack.Peek();
    }
    public GUIScreenStateRecording PeekCurrentScreen()
    {
        return stack.Current();
    }
    public GUIScreenStateRecording PeekPreviousScreen(int zSteps)
    {
        return stack.Peek(zSteps);
    }

    public bool HasBlockingAsyncProcesses
    {
        get
        {
            return blockingAsyncProcesses.Count > 0;
        }
    }

    /// <summary>
    /// Each call returns a new read-only wrapper over the live list, so later screen changes show
    /// through it.
    /// </summary>
    public ReadOnlyCollection<eGuiScreenType> History
    {
        get
        {
            return history.AsReadOnly();
        }
    }

    #region IWritableGuiState members

    GuiScreenState IWritableGuiState.CurrentScreen
    {
        get
        {
            return currentScreen;
        }
        set
        {
            // Appends on every set, even when the same screen type is set twice in a row. The
            // value must not be null, because its ScreenType is read here.
            currentScreen = value;
            history.Add(currentScreen.ScreenType);
        }
    }

    GUIScreenStateRecording IWritableGuiState.PopPreviousScreen()
    {
        return stack.Pop();
    }
    void IWritableGuiState.RecordScreen(eGuiScreenType zType, GuiScreenInitialConfiguration zConfig)
    {
        stack.Add(zType, zConfig);
    }


    /// <summary>
    /// Registering is idempotent. For example, registering "a" twice and then clearing "a" once
    /// leaves HasBlockingAsyncProcesses false.
    /// </summary>
    void IWritableGuiState.RegisterBlockingAsyncProcess(string zIdentifier)
    {
        if (!blockingAsyncProcesses.Contains(zIdentifier))
            blockingAsyncProcesses.Add(zIdentifier);
    }

    void IWritableGuiState.ClearBlockingAsyncProcess(string zIdentifier)
    {
        // Clearing an identifier that was never registered does nothing.
        blockingAsyncProcesses.Remove(zIdentifier);
    }

    public T GetWritableCurrentScreenState<T>() where T : class, IWritableGuiScreenState
    {
        // The as-cast gives null when the current screen is null or not a T. The assertion reports
        // that case before the same cast is returned.
        Dbg.AssertMessage(currentScreen as T != null, "Writable screen is being cast with the wrong type");
        return currentScreen as T;
    }
    #endregion
}

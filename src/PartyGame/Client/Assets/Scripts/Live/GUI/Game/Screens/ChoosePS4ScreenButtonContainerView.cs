/*
 * Keeps a vertical column of console connect buttons in step with the StateManager's console list.
 * Each RefreshView builds identifiers from the available consoles, keeping only running ones under
 * the SHOW_ONLY_GARVELIN filter. All buttons are rebuilt only when that list differs from the
 * current one. Clicks are re-raised through ConnectButtonClickedEvent.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using UnityEngine;

public class ChoosePS4ScreenButtonContainerView : MonoBehaviour
{
    /// <summary>
    /// Pairs a console with its index in the full available list and, once created, its button.
    /// </summary>
    public class ConsoleIdentifier
    {
        private ChoosePS4ScreenConsoleConnectButton button;
        public ChoosePS4ScreenConsoleConnectButton Button { get { return button; } }

        private AvailableConsole console;
        public AvailableConsole Console { get { return console; } }

        private int index;
        public int Index { get { return index; } }

        public ConsoleIdentifier(AvailableConsole zConsole, int zIndex)
        {
            console = zConsole;
            index = zIndex;
        }

        public void SetButton(ChoosePS4ScreenConsoleConnectButton zButton)
        {
            button = zButton;
        }

        /// <summary>
        /// RunningApp is not compared, so a change in it alone does not rebuild the buttons. zOther
        /// must be non-null.
        /// </summary>
        public bool IsTheSame(ConsoleIdentifier zOther)
        {
            if (index != zOther.index)
            {
                return false;
            }

            if (console.IPAddress != zOther.console.IPAddress)
            {
                return false;
            }

            if (console.ConsoleName != zOther.console.ConsoleName)
            {
                return false;
            }

            return true;
        }
    }

	[SerializeField] private ChoosePS4ScreenConsoleConnectButton buttonTemplate = null;
    [SerializeField] private GuiScrollView scrollView = null;

	private WrappedEvent<ChoosePS4ScreenConsoleConnectButtonClickedEventArgs> connectButtonClickedEvent = new WrappedEvent<ChoosePS4ScreenConsoleConnectButtonClickedEventArgs>();

	private List<ConsoleIdentifier> connectButtons = new List<ConsoleIdentifier>();
    /// <summary>
    /// Holds one widget per entry of connectButtons; ClearButtons empties both lists.
    /// </summary>
    private List<UIWidget> buttonWidgets = new List<UIWidget>();

    public IListenableEvent<ChoosePS4ScreenConsoleConnectButtonClickedEventArgs> ConnectButtonClickedEvent { get { return connectButtonClickedEvent; } }

    public int NumConsoles { get { return connectButtons.Count; } }

    private void Start()
	{
		buttonTemplate.gameObject.EnsureActive(false);
	}

    public void BeforeFirstRefresh()
    {
        ClearButtons();
    }

    public void RefreshView(ChoosePS4ScreenState.ePS4SelectionFilter zFilter)
    {
        List<ConsoleIdentifier> built = BuildList(zFilter);
        // ClearButtons runs before the assignment because it clears connectButtons in place;
        // assigning first would empty the new list.
        if (ShouldRefreshList(built, connectButtons) == true)
        {
            ClearButtons();
            this.connectButtons = built;

            foreach (ConsoleIdentifier id in this.connectButtons)
            {
                ChoosePS4ScreenConsoleConnectButton buttonView = CreateConsoleButton(id);
                id.SetButton(buttonView);
                this.buttonWidgets.Add(buttonView.Widget);
            }

            ResetScroll();
        }
    }

	private ChoosePS4ScreenConsoleConnectButton CreateConsoleButton(ConsoleIdentifier zIdentifier)
    {
		ChoosePS4ScreenConsoleConnectButton newConnectButton = CloneConnectButton();
		newConnectButton.SetConsoleIdx(zIdentifier.Index);
        newConnectButton.SetText(zIdentifier.Console.ConsoleName, zIdentifier.Console.RunningApp);
		return newConnectButton;
	}

	/// <summary>
	/// Stacks clones downward, one template height per widget already made. For example, height 80
	/// gives y 0, -80 and -160. The button's click goes straight to this container's event.
	/// </summary>
	private ChoosePS4ScreenConsoleConnectButton CloneConnectButton()
	{
		ChoosePS4ScreenConsoleConnectButton newConnectButton = 
            buttonTemplate.gameObject.InstantiateClone<ChoosePS4ScreenConsoleConnectButton>(this.gameObject);
		newConnectButton.gameObject.EnsureActive(true);
		newConnectButton.ButtonClickedEvent.RegisterListener(connectButtonClickedEvent.Trigger);
		newConnectButton.transform.localPosition = 
            new Vector2(buttonTemplate.transform.localPosition.x, -buttonTemplate.Widget.height * buttonWidgets.Count);

		return newConnectButton;
    }

    private void ClearButtons()
    {
        if (connectButtons == null)
        {
            return;
        }

        foreach (UIWidget widget in buttonWidgets)
        {
            Destroy(widget.gameObject);
        }

        buttonWidgets.Clear();
        connectButtons.Clear();
    }

    private List<ConsoleIdentifier> BuildList(ChoosePS4ScreenState.ePS4SelectionFilter zFilter)
    {
        List<ConsoleIdentifier> built = new List<ConsoleIdentifier>();

        ReadOnlyCollection<AvailableConsole> availableConsoles = 
            SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.AvailableConsoles;

        ReadOnlyCollection<AvailableConsole> runningConsoles = 
            SingletonMonoBehaviour<StateManager>.Instance.ConsoleConnectivityState.RunningAppConsoles;

        // nextIndex advances for filtered consoles too, so each index is a position in
        // AvailableConsoles. With A, B and C available and only B and C running under
        // SHOW_ONLY_GARVELIN, B gets 1 and C gets 2.
        int nextIndex = 0;
        foreach (AvailableConsole console in availableConsoles)
        {
            bool validConsole = true;

            if (zFilter == ChoosePS4ScreenState.ePS4SelectionFilter.SHOW_ONLY_GARVELIN)
            {
                if (runningConsoles.Contains(console) == false)
                {
                    validConsole = false;
                }
            }

            if (validConsole == true)
            {
                ConsoleIdentifier newId = new ConsoleIdentifier(console, nextIndex);
                built.Add(newId);
            }

            nextIndex++;
        }

        return built;
    }

    /// <summary>
    /// Pairs are compared by position, so the same consoles in a new order also trigger a rebuild.
    /// </summary>
    private bool ShouldRefreshList(List<ConsoleIdentifier> zFirst, List<ConsoleIdentifier> zSecond)
    {
        bool eitherAreNull = (zFirst == null || zSecond == null);
        if (eitherAreNull)
        {
            return true;
        }

        if (zFirst.Count != zSecond.Count)
        {
            return true;
        }

        for (int i = 0; i < zFirst.Count; i++)
        {
            if (zFirst[i].IsTheSame(zSecond[i]) == false)
            {
                return true;
            }
        }

        return false;
    }

    private void ResetScroll()
    {
        this.scrollView.ResetPosition();
    }
}

/*
 * One button per console: it stores the console index, shows the name and running app, and builds
 * click args carrying that index.
 */
using UnityEngine;

public class ChoosePS4ScreenConsoleConnectButton : GuiGenericButtonView<ChoosePS4ScreenConsoleConnectButtonClickedEventArgs> 
{
	[SerializeField] private UIWidget widget = null;
	[SerializeField] private UILabel PS4Name = null;
	[SerializeField] private UILabel appRunning = null;

	private int consoleIdx;
	public int ConsoleIdx { get { return consoleIdx; } }

    public UIWidget Widget { get { return widget; } }

	public void SetConsoleIdx(int zId)
	{
		consoleIdx = zId;
	}

	public void SetText(string zText, string zRunningText)
	{
		PS4Name.text = zText;
        // A null running-app text is shown as an empty label.
        if (zRunningText == null)
        {
            zRunningText = string.Empty;
        }
		appRunning.text = zRunningText;
	}

    protected override ChoosePS4ScreenConsoleConnectButtonClickedEventArgs BuildEventArgs()
    {
		return new ChoosePS4ScreenConsoleConnectButtonClickedEventArgs(consoleIdx);
    }
}

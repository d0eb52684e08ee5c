/*
 * Shows on a debug overlay whether the UDP send and receive threads are alive, and plays warning
 * sounds when received data goes quiet. Each RefreshView reads static flags that UDPSend and
 * UDPReceive set, then clears them, so a flag read as true means it was set again since the
 * previous refresh. A timer for each flag grows while the flag stays false and drops to zero when
 * it is seen. The timers and flags are then written to labels and indicator widgets. MakeSounds
 * maps the received-data timer to a warning level and plays a sound when that level changes to a
 * nonzero one.
 */
using UnityEngine;
using DarkTonic.MasterAudio;
using System.Net.Sockets;

public class DebugNetworkDiagnosticsOverlayView : GuiGenericOverlayView<DebugNetworkDiagnosticsDisplayOverlayState>
{
	public enum eSoundWarningLevel {
		ZERO,
		ONE,
		TWO,
		THREE,
	}

	[SerializeField] private UILabel wifiSSIDLabel = null; // set by dragging in Inspector	

	[SerializeField] private UILabel heartbeatTimerLabel = null;

	[SerializeField] private UILabel badConnectionTimerLabel = null;

	[SerializeField] private UILabel heartbeatEnabledLabel = null;

	[SerializeField] private UILabel inGameLabel = null;

	[SerializeField] private UILabel discoveryLabel = null;

	[SerializeField] private UILabel connectionStateLabel = null;

	[SerializeField] private UILabel connectionOriginLabel = null;

	[SerializeField] private UILabel serverStateLabel = null;

	[SerializeField] private UILabel jsonSendLabel = null;

	[SerializeField] private UILabel jsonReceiveLabel = null;

	[SerializeField] private UIWidget sendThreadActive = null;

	[SerializeField] private UILabel sendThreadTimerLabel = null;
	private float sendTimer = 0.0f;

	[SerializeField] private UIWidget receiveThreadActive = null;
	[SerializeField] private UIWidget receiveDataActive = null;
	[SerializeField] private UIWidget havePortActive = null;
	[SerializeField] private UIWidget receiveSocketAvailable = null;

	[SerializeField] private UILabel receiveThreadTimerLabel = null;
	[SerializeField] private UILabel receiveDataThreadTimerLabel = null;

	[SerializeField] private UILabel receiveDataProblemLabel = null;



	/// <summary>
	/// Silence timers for the receive thread and for received data, kept the same way as sendTimer;
	/// only receiveDataTimer feeds the sound warnings.
	/// </summary>
	private float receiveTimer = 0.0f;
	private float receiveDataTimer = 0.0f;



	private EventProcessorSystem system = null;

	/// <summary>
	/// Level a sound was last played for, compared with the new level so that each sound fires once
	/// per threshold crossing rather than on every refresh.
	/// </summary>
	private eSoundWarningLevel soundWarning = eSoundWarningLevel.ZERO;



	public override eGuiOverlayType OverlayType
	{
		get { return eGuiOverlayType.NETWORK_DIAGNOSTICS; }
	}

	public override void RefreshView(DebugNetworkDiagnosticsDisplayOverlayState zOverlayState)
	{
		base.RefreshView(zOverlayState);

		RefreshFromSingleton();

		RefreshThreadInfo();
	}



	private void RefreshFromSingleton()
	{
	}

	private void RefreshThreadInfo()
	{
		// send thread
		bool sendActive = UDPSend.SEND_ACTIVE;
		// Clearing the flag after reading it turns it into a per-refresh pulse; without this, a
		// single set would look active forever.
		UDPSend.SEND_ACTIVE = false;

		if(!sendActive)
		{
			sendTimer += Time.deltaTime;
		}
		else
		{
			sendTimer = 0.0f;
		}

		sendThreadActive.gameObject.EnsureActive(sendActive);
		sendThreadTimerLabel.text = sendTimer.ToString("0.00");




		// receive thread
		bool receiveActive = UDPReceive.RECEIVE_ACTIVE;
		UDPReceive.RECEIVE_ACTIVE = false;

		if(!receiveActive)
		{
			receiveTimer += Time.deltaTime;
		}
		else
		{
			receiveTimer = 0.0f;
		}



		// receive data thread
		bool receiveData = UDPReceive.RECEIVING_DATA;
		UDPReceive.RECEIVING_DATA = false;

		if(!receiveData)
		{
			receiveDataTimer += Time.deltaTime;
		}
		else
		{
			receiveDataTimer = 0.0f;
		}

		// Read without clearing, so the label shows the current value rather than a pulse.
		int problem = UDPReceive.RECEIVE_THREAD_PROBLEM;


		// socket settings
		bool socketTest = UDPReceive.RECEIVE_SOCKET_AVAILABLE;
		UDPReceive.RECEIVE_SOCKET_AVAILABLE = false;

		bool havePort = UDPReceive.RECEIVE_HAVE_PORT;
		UDPReceive.RECEIVE_HAVE_PORT = false;


		havePortActive.gameObject.EnsureActive(havePort);
		receiveThreadActive.gameObject.EnsureActive(receiveActive);
		receiveDataActive.gameObject.EnsureActive(receiveData);
		receiveSocketAvailable.gameObject.EnsureActive(socketTest);

		receiveThreadTimerLabel.text = receiveTimer.ToString("0.00");
		receiveDataThreadTimerLabel.text = receiveDataTimer.ToString("0.00");
		receiveDataProblemLabel.text = problem.ToString("0");


		MakeSounds();
	}

	private void MakeSounds()
	{
		if(system == null)
		{
			// Looked up lazily and cached; the scene search runs only while no system is cached.
			system = GameObject.FindObjectOfType<EventProcessorSystem>();
		}

		eSoundWarningLevel tempSoundLevel = soundWarning;
		bool soundChanged = false;

		// The checks run in rising order and each later match overwrites the earlier one, so the
		// highest threshold reached wins: a timer of 7.2 seconds passes 3 and 6 but not 10, which
		// gives TWO.
		if(receiveDataTimer < 3.0f)
		{
			tempSoundLevel = eSoundWarningLevel.ZERO;
		}
		if(receiveDataTimer >= 3.0f)
		{
			tempSoundLevel = eSoundWarningLevel.ONE;
		}
		if(receiveDataTimer >= 6.0f)
		{
			tempSoundLevel = eSoundWarningLevel.TWO;
		}
		if(receiveDataTimer >= 10.0f)
		{
			tempSoundLevel = eSoundWarningLevel.THREE;
		}

		if(tempSoundLevel != soundWarning)
		{
			soundChanged = true;
		}

		if(soundChanged == true)
		{
			// ZERO has no case, so when data resumes the level drops without a sound, and a later
			// silence plays the ONE sound again after 3 seconds.
			switch(tempSoundLevel)
			{
				case eSoundWarningLevel.ONE:
					SoundPlayRequest oneSound = new SoundPlayRequest(SoundEvent.eSoundEvent.CONTINUE_BUTTON_ARRIVE);
					system.ProcessRequest(oneSound);
					break;
				case eSoundWarningLevel.THREE:
					SoundPlayRequest threeSound = new SoundPlayRequest(SoundEvent.eSoundEvent.CHAT_RETURN_TO_GAME);
					system.ProcessRequest(threeSound);
					break;
				case eSoundWarningLevel.TWO:
					SoundPlayRequest fourSound = new SoundPlayRequest(SoundEvent.eSoundEvent.SWIPE_TO_CONFIRM_TUTORIAL);
					system.ProcessRequest(fourSound);
					break;
			}

			soundWarning = tempSoundLevel;
		}

	}

}

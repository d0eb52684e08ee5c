/*
 * Registers a cheat under Network/ plus an inspector-set name and key. It pushes a fixed IP to the
 * manual IP entry screen and to console connectivity, and shows it in the linked input field when
 * one is assigned.
 */
using UnityEngine;

public class CheatSetIp : MonoBehaviour 
{
	public KeyCode keycode = KeyCode.None;
	public string cheatName = string.Empty;
	public string ip = string.Empty;

	[SerializeField]
	private GuiInputFieldView ipField;

	private void Start()
	{
		StaticCheatObject.RegisterForCheat( "Network/" + cheatName, SetIp, keycode );
	}

	private void SetIp()
	{
		EventProcessorSystem system = FindObjectOfType<EventProcessorSystem>();
		system.ProcessRequest( new ManualIpEntryScreenSetIpRequest( ip ) );
		system.ProcessRequest( new ConsoleConnectivitySendInformationStringRequest( ConsoleConnectivitySendInformationStringRequest.eType.IP_ADDRESS, ip ) );

		if ( ipField != null )
		{
			ipField.value = ip;
		}
	}
}

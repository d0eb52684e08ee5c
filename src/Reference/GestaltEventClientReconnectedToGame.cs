/*
 * Custom data holding the reconnect wait duration as text, tagged ClientReconnectedToGame.
 */
using System;

[Serializable]
public class GestaltEventClientReconnectedToGame : GestaltCustomData
{
	public string wait_duration;

	public GestaltEventClientReconnectedToGame()
	{
		custom_data_type = DataType.ClientReconnectedToGame;
	}
}

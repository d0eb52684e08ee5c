/*
 * Custom data for pass-and-play: challenge, player count and completed total, tagged
 * ClientPassAndPlay.
 */
using System;

[Serializable]
public class GestaltEventClientPassAndPlay : GestaltCustomData
{
	public string challenge_id;
	public int num_players_involved;
	public int total_pp_games_completed;

	public GestaltEventClientPassAndPlay()
	{
		custom_data_type = DataType.ClientPassAndPlay;
	}
}

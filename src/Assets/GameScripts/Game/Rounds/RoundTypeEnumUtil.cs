/*
 * Translates the network library's RoundType values into the game's own eRoundType enum so game
 * code can switch on a local type. Any network value the switch does not list, NoType included,
 * comes back as INVALID.
 */
using NetworkLibrary;

public static class RoundTypeEnumUtil
{
	public enum eRoundType
	{
		PLAYER_PORTRAIT,// local player portrait (ThatsYou), face on...
		PLAYER_DRAWING,
		PICTURE_ANSWER_IMAGE,
		TEXT_ENTRY,
		CANVAS_OPINION,
		CHOOSE_PLAYER,
		/// <summary>
		/// The explicit 6 equals the implicit count (PLAYER_PORTRAIT is 0 and CHOOSE_PLAYER is 5),
		/// so MIMIC_THIS follows as 7 through to WOULD_YOU_RATHER as 11.
		/// </summary>
		PICTURE_UGC = 6,
		MIMIC_THIS,
		QUICK_DRAW,
		TEXT_UGC,
		EITHER_UGC,
		WOULD_YOU_RATHER,
		/// <summary>
		/// INVALID sits at 99, well apart from the sequential values.
		/// </summary>
		INVALID = 99
	}

	public static eRoundType ConvertRoundType(RoundType zType)
	{
		switch (zType)
		{
			case NetworkLibrary.RoundType.TopDrawer:
				return eRoundType.PLAYER_DRAWING;
			case NetworkLibrary.RoundType.ThatsYou:
				return eRoundType.PLAYER_PORTRAIT;
			case NetworkLibrary.RoundType.MimicThis:
				return eRoundType.MIMIC_THIS;
			case NetworkLibrary.RoundType.PictureThis:
				return eRoundType.PICTURE_ANSWER_IMAGE;
			case NetworkLibrary.RoundType.CanvasOpinion:
				return eRoundType.CANVAS_OPINION;
			case NetworkLibrary.RoundType.ThatsYouGC:
				return eRoundType.PICTURE_UGC;
			case NetworkLibrary.RoundType.WouldYouRather:
				return eRoundType.WOULD_YOU_RATHER;
			case NetworkLibrary.RoundType.BlankYou:
				return eRoundType.TEXT_ENTRY;
			case NetworkLibrary.RoundType.QuickDraw:
				return eRoundType.QUICK_DRAW;
			case NetworkLibrary.RoundType.NoType:
			default:
				return eRoundType.INVALID;
		}
	}
}

/*
 * Button on a question row whose label names that question's round type.
 */
using UnityEngine;

public class DebugServerSetupQuestionRoundButton : DebugServerSetupButton
{
	[SerializeField]
	private UILabel roundLabel;

	public void SetRound(RoundTypeEnumUtil.eRoundType zRoundType)
	{
		string round;
		// Known round types get fixed display names; for example, PLAYER_DRAWING shows TOP DRAWER.
		// Any other type falls to the default and shows its enum name through ToString, so every
		// path sets the label.
		switch (zRoundType)
		{
			case RoundTypeEnumUtil.eRoundType.CANVAS_OPINION:
				round = "CANVAS OPINION";
				break;
			case RoundTypeEnumUtil.eRoundType.PLAYER_PORTRAIT:
				round = "THATS YOU";
				break;
			case RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING:
				round = "TOP DRAWER";
				break;
		    case RoundTypeEnumUtil.eRoundType.PICTURE_UGC:
		        round = "THATS YOU GC";
		        break;
		    case RoundTypeEnumUtil.eRoundType.PICTURE_ANSWER_IMAGE:
		        round = "PICTURE THIS";
		        break;
		    case RoundTypeEnumUtil.eRoundType.TEXT_ENTRY:
		        round = "TEXT";
		        break;
		    case RoundTypeEnumUtil.eRoundType.MIMIC_THIS:
		        round = "MIMIC THIS";
		        break;
		    case RoundTypeEnumUtil.eRoundType.WOULD_YOU_RATHER:
		        round = "WOULD YOU RATHER";
		        break;
            default:
				round = zRoundType.ToString();
				break;
		}
		roundLabel.text = round;
	}
}

/*
 * Plain-text tutorial area that shows one localised instruction chosen by tutorial type. It plays
 * a starting sequence each time the area opens. TutorialOverlayView routes every tutorial type
 * without its own template here.
 */
using UnityEngine;

public class PlainTextTutorialAreaView : TutorialAreaView
{
	[SerializeField]
	private Sequence startingSequence;

	[SerializeField]
	private DynamicLocalisedLabelTabMo label;

	public override eTutorialTemplateType VisualType
	{
		get
		{
			return eTutorialTemplateType.PLAIN_TEXT;
		}
	}

	public override void BeforeFirstRefresh ()
	{
		// The base first refresh leaves the object inactive and the type at NONE. The starting
		// sequence is then reset after that.
		base.BeforeFirstRefresh();

		startingSequence.Reset();
	}

	public override void RefreshView (int zInstructionStep, eTutorialVisualMode zMode, eTutorialType zType)
	{
		if(this.startingSequence.IsRunning)
		{
			this.startingSequence.Advance(Time.deltaTime);
		}

		// this.type still holds the previous refresh's value at this point. The base call below
		// overwrites it, so it must run after this check, or label changes would never be
		// detected.
		if(this.type != zType)
		{
			SetLabels(zType);
		}

		base.RefreshView(zInstructionStep, zMode, zType);
	}

	/// <summary>
	/// Begin followed by a zero-time Advance steps the sequence from its start in the same call
	/// that opens the area, before the base activates the object.
	/// </summary>
	protected override void ManageOpenMode ()
	{
		startingSequence.Begin();
		startingSequence.Advance(0f);

		base.ManageOpenMode ();
	}

	 private void SetLabels(eTutorialType zType)
     {
         // Types not listed fall to default and send string.Empty to the label.
         string labelId = string.Empty;
        switch (zType)
        {
            case eTutorialType.FLICK_CONFIRM_ANSWER:
                {
                    labelId = "Tutorial_Answers_Sendable_Instructions";
                    break;
                }
            case eTutorialType.FLICK_CONFIRM_SEND:
                {
                    labelId = ManageConfirmSendCopy();
                    break;
                }
			case eTutorialType.MANUAL_IP:
				{
					labelId = "Tutorial_ManualIP_Instructions";
					break;
				}
            default:
                {
                    break;

                }
        }

		this.label.Value.SetText(labelId);
     }

	/// <summary>
	/// Chooses the send-confirmation text from the current screen type. On QUICK_DRAW_PHOTO the
	/// photo copy is used only in PLAYER_DRAWING rounds, and every other round type gets the selfie
	/// copy. Any unlisted screen gives string.Empty.
	/// </summary>
	private string ManageConfirmSendCopy()
	{
		switch (StateManager.Instance.AppState.GuiState.CurrentScreen.ScreenType)
		{
			case eGuiScreenType.MIMIC_PHOTO:
				{
					return "Tutorial_TakePhoto_Selfie_Sendable_Instructions";
				}
			case eGuiScreenType.QUICK_DRAW_PHOTO:
				{
					if (StateManager.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.PLAYER_DRAWING)
					{
						return "Tutorial_TakePhoto_Sendable_Instructions";
					}
					return "Tutorial_TakePhoto_Selfie_Sendable_Instructions";
				}
			case eGuiScreenType.TEXT_ENTRY:
				{
					return "Tutorial_TextRound_Sendable_Instructions";
				}
			case eGuiScreenType.CONFIRM_PROFILE:
				{
					return "Tutorial_ProfileCreation_Sendable_Instructions";
				}
			case eGuiScreenType.DRAWING:
				{
					return "Tutorial_Drawing_Sendable_Instructions";
				}
		}

		return string.Empty;
	}
}

/*
 * Before starting, picks a drag option set by the number of answers in the current round. It
 * counts text entries in TEXT_ENTRY rounds and images otherwise, then subtracts one, clamped at
 * zero: three answers pick set 2, and zero answers pick set 0.
 */
using UnityEngine;

public class ChooseAnswerDragSpoof : DragMultipleTouchOptionsSpoof
{
    public override void StartTouch()
    {
        int choice = 0;
        if(SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentRoundType == RoundTypeEnumUtil.eRoundType.TEXT_ENTRY)
        {
            choice = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.AnswerTextEntries.Count;
        }
        else
        {
            choice = SingletonMonoBehaviour<StateManager>.Instance.QuestionResourcesState.AnswerImages.Count;
        }
        if(choice > 0)
        {
            choice--;
        }
        SelectOption(choice);
		base.StartTouch();
    }
}

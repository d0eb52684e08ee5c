/*
 * Serializable holder for the answer button container the input relayer subscribes to.
 */
using System;
using UnityEngine;

[Serializable]
public class ChooseAnswerScreenSharedUserInputs
{
    [SerializeField] public ChooseAnswerScreenAnswerButtonViewContainer answerButtonContainer;
}

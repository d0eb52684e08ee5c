/*
 * Step that holds its sequence while the target Animation is playing.
 */
using UnityEngine;

public class WaitForUnityAnimationToFinishSequenceStep : WaitForConditionSequenceStep
{
    [SerializeField]
    private Animation targetAnimation;

    public override bool HasFinished
    {
        get
        {
            // A missing Animation counts as finished; the step only checks isPlaying and never
            // starts the clip.
            return (targetAnimation == null || targetAnimation.isPlaying == false);
        }
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        string targetAnimationName = (targetAnimation != null) ? targetAnimation.clip.name : " NONE ";
        return "Wait for animation " + targetAnimationName + " to finish";
    }

    #endregion
}

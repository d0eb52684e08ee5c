/*
 * Instant step that starts the target Animation from the beginning and finishes at once, without
 * waiting for the clip to end.
 */
using UnityEngine;

public class PlayUnityAnimationSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    private Animation targetAnimation;

    protected override void Trigger()
    {
        if (targetAnimation != null)
        {
            // Rewind first so a clip that has already played starts again from its first frame.
            targetAnimation.Rewind();
            targetAnimation.Play();
        }
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        string targetAnimationName = (targetAnimation != null) ? targetAnimation.clip.name : " NONE ";
        return "Play animation " + targetAnimationName;
    }

    #endregion
}

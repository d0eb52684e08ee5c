/*
 * Instant step that snaps the target Animation to the end of its clips without playing them over
 * time.
 */
using UnityEngine;

public class CompleteAndSampleUnityAnimationSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    private Animation targetAnimation;

    protected override void Trigger()
    {
        if (targetAnimation != null)
        {
            targetAnimation.Play();
            // Setting each state's normalizedTime to 1 and sampling applies the last frame's pose.
            // Stop then halts playback, and the sampled pose is left in place.
            foreach (AnimationState state in targetAnimation)
            {
                state.normalizedTime = 1.0f;
            }

            targetAnimation.Sample();
            targetAnimation.Stop();
        }
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        string targetAnimationName = (targetAnimation != null) ? targetAnimation.clip.name : " NONE ";
        return "Complete and sample animation " + targetAnimationName;
    }

    #endregion
}

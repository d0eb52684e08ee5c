/*
 * Instant step that puts the target Animation into its first-frame pose without letting it play.
 */
using UnityEngine;

public class RewindAndSampleUnityAnimationSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    private Animation targetAnimation;

    protected override void Trigger()
    {
        if (targetAnimation != null)
        {
            // Rewind and Play set the states to time zero, Sample applies that pose straight away,
            // and Stop keeps it from advancing.
            targetAnimation.Rewind();
            targetAnimation.Play();
            targetAnimation.Sample();
            targetAnimation.Stop();
        }
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        string targetAnimationName = (targetAnimation != null) ? targetAnimation.clip.name : " NONE ";
        return "Rewind and sample animation " + targetAnimationName;
    }

    #endregion
}

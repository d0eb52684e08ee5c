/*
 * Instant step that sends the serialized sound event and action to SoundCallback.HandleSound when
 * it fires.
 */
using UnityEngine;

public class SoundSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    private SoundEvent.eSoundEvent soundEvent;

    [SerializeField]
    private eSoundAction soundAction;

    protected override void Trigger()
    {
        SoundCallback.Instance.HandleSound(soundEvent, soundAction);
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        return soundAction + " " + soundEvent;
    }

    #endregion
}

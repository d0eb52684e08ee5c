/*
 * Plays the serialized sound event through SoundCallback.Instance whenever PlaySound is invoked.
 */
using UnityEngine;

public class SoundAnimationUtil : MonoBehaviour
{
    [SerializeField]
    private SoundEvent.eSoundEvent sound;

    public void PlaySound()
    {
        SoundCallback.Instance.PlaySound(sound);
    }
}

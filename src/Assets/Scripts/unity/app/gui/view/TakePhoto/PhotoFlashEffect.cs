/*
 * Plays a one-shot flash. When RefreshView sees the flash flag while idle, it activates the object
 * and sets the owner widget's alpha to fromAlpha. On each refresh that follows, it eases alpha
 * toward toAlpha over speed seconds and deactivates itself once alpha is no longer above toAlpha.
 */
using UnityEngine;

public class PhotoFlashEffect : MonoBehaviour
{
    [SerializeField]
    private UIWidget flashOwner;

    [SerializeField]
    private float speed = 2f;
    [SerializeField]
    private float fromAlpha = 1f;
    [SerializeField]
    private float toAlpha;
    [SerializeField]
    private AnimationCurve animationCurve;

    private float transitioned;
    private PhotoFlashEffect.eState state = PhotoFlashEffect.eState.NOT_PLAYING;

    public PhotoFlashEffect.eState State => this.state;

    public void BeforeFirstRefresh()
    {
        this.state = PhotoFlashEffect.eState.NOT_PLAYING;
        this.Deactivate();
    }

    private void ActivateTransition()
    {
        // A flag seen while already playing does not restart the flash.
        if (this.state == PhotoFlashEffect.eState.PLAYING)
            return;
        this.state = PhotoFlashEffect.eState.PLAYING;
        this.Activate();
        this.flashOwner.alpha = this.fromAlpha;
        this.transitioned = 0.0f;
    }

    public void Deactivate() => this.gameObject.SetActive(false);

    public void Activate() => this.gameObject.SetActive(true);

    public void RefreshView(bool zIsFlashActivated)
    {
        if (zIsFlashActivated && this.state == PhotoFlashEffect.eState.NOT_PLAYING)
            this.ActivateTransition();

        if (this.flashOwner != null && this.state == PhotoFlashEffect.eState.PLAYING)
        {
            // If fromAlpha is not above toAlpha, the flash ends in the same refresh that started
            // it.
            if (this.flashOwner.alpha > this.toAlpha)
            {
                this.transitioned += Time.deltaTime;
                // speed works as a duration: with speed 2, after 0.5 s the curve is sampled at
                // 0.25.
                float t = Mathf.Clamp01(this.transitioned / this.speed);
                this.flashOwner.alpha = Mathf.Lerp(this.fromAlpha, this.toAlpha, this.animationCurve.Evaluate(t));
            }
            else
            {
                this.state = PhotoFlashEffect.eState.NOT_PLAYING;
                this.Deactivate();
            }
        }
    }

    public enum eState
    {
        PLAYING,
        NOT_PLAYING,
    }
}

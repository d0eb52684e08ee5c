/*
 * The base for spotlight previews: RefreshCreation turns its own GameObject on or off. The drawing
 * and writing subclasses call it first, then fill challengeId and their content.
 */
using UnityEngine;

public class UgcCreateHubSpotlightCreationView : MonoBehaviour
{
    protected string challengeId;

    public string ChallengeId { get { return challengeId; } }

    public virtual void RefreshCreation(bool zShouldBeActive)
    {
        if(zShouldBeActive)
        {
            Activate();
        }
        else
        {
            Deactivate();
            // This return is the last statement, so it has no effect on the inactive path.
            return;
        }
    }

    private void Activate()
    {
        gameObject.EnsureActive(true);
    }

    private void Deactivate()
    {
        gameObject.EnsureActive(false);
    }
}

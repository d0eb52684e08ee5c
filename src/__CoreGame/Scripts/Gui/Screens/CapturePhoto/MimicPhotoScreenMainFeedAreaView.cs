/*
 * Counts a photo as taken only while the current activity is a CapturePhotoActivityState that
 * holds a captured photo. Any other activity, or none at all, counts as not taken.
 */
using UnityEngine;

public class MimicPhotoScreenMainFeedAreaView : AbstractPhotoScreenFlickableMainFeedView
{
    protected override bool CheckIfPhotoHasBeenTaken()
    {
        CapturePhotoActivityState tempState = SingletonMonoBehaviour<StateManager>.Instance.AppState.ActivityStateContainer.ActivityState as CapturePhotoActivityState;

        bool hasCapturedPhoto = tempState != null && tempState.ContainsCapturedPhoto == true;

        return hasCapturedPhoto;
    }
}

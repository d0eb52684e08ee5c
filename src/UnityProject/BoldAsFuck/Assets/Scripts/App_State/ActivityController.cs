using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Root activity controller class, which owns references to child activity controllers for each activity.
/// Provides a facade for events that can occur in any activity.
/// </summary>
public class ActivityController
{
    // Child activity controllers
    private DrawingActivityController drawingActivityController;
    private TextEntryActivityController textEntryActivityController;
    private CapturePhotoActivityController capturePhotoActivityController;

    /// <summary>
    /// The child controllers are created once here and live as long as this object; the properties
    /// below always return these same instances.
    /// </summary>
    public ActivityController()
    {
        // Create all child activity controllers
        drawingActivityController = new DrawingActivityController();
        textEntryActivityController = new TextEntryActivityController();
        capturePhotoActivityController = new CapturePhotoActivityController();
    }

    /// <summary>
    /// The drawing activity controller
    /// </summary>
    public DrawingActivityController DrawingActivityController { get { return this.drawingActivityController; } }

    /// <summary>
    /// The text entry activity controller
    /// </summary>
    public TextEntryActivityController TextEntryActivityController { get { return this.textEntryActivityController; } }

    /// <summary>
    /// The photo activity controller
    /// </summary>
    public CapturePhotoActivityController CapturePhotoActivityController { get { return this.capturePhotoActivityController; } }

    /// <summary>
    /// Start an activity of the given type, if it's valid
    /// </summary>
    /// <param name="zType"></param>
    public void StartActivity(eActivityType zType)
    {
        // Each case installs a fresh state through the writable container, replacing whatever
        // activity was current without running StopActivity's cleanup.
        switch (zType)
        {
            case eActivityType.CAPTURE_PHOTO:
                CapturePhotoActivityState capturePhotoActivityState = new CapturePhotoActivityState();
                StateManager.Instance.AppState.WritableActivityStateContainer.ActivityState = capturePhotoActivityState;
                break;

            case eActivityType.DRAWING:
                DrawingActivityState drawingActivityState = new DrawingActivityState();
                StateManager.Instance.AppState.WritableActivityStateContainer.ActivityState = drawingActivityState;
                break;

            case eActivityType.TEXT_ENTRY:
                TextEntryActivityState textEntryActivityState = new TextEntryActivityState();
                StateManager.Instance.AppState.WritableActivityStateContainer.ActivityState = textEntryActivityState;
                break;

            // NONE and unknown values only log an error; the current activity state is left as it
            // was.
            case eActivityType.NONE:
            default:
                Debug.LogError("Unrecognised activity type " + zType);
                break;
        }
    }

    /// <summary>
    /// Stop the current activity and remove the activity state
    /// </summary>
    public void StopActivity()
    {
        // No activity running: nothing to clean up, and the drawing image states are left
        // untouched.
        if (StateManager.Instance.AppState.ActivityStateContainer.ActivityState == null)
        {
            return;
        }

       // The activity type must be read here, before the state is cleared at the end of this
       // method.
       if(StateManager.Instance.AppState.WritableActivityStateContainer.ActivityState.ActivityType == eActivityType.DRAWING)
        {
            // The drawing textures are removed from DebugTextureProvider while their ids are still
            // reachable, before the image states are replaced.
            DebugTextureProvider.Instance.RemoveTexture(StateManager.Instance.AppState.AppImageContainerState.DrawingBackgroundImage.TextureId, true);
            DebugTextureProvider.Instance.RemoveTexture(StateManager.Instance.AppState.AppImageContainerState.DrawingForegroundImage.TextureId, true);
            StateManager.Instance.AppState.WritableAppImageContainerState.DrawingBackgroundImage = new ImageState();
        }

        // The foreground image is reset for every activity type; only the background reset is tied
        // to drawing.
        StateManager.Instance.AppState.WritableAppImageContainerState.DrawingForegroundImage = new ImageState();
        StateManager.Instance.AppState.WritableActivityStateContainer.ActivityState = null;
    }

    /// <summary>
    /// Perform any loading operations that must happen after all state has loaded, but before game code runs.
    /// </summary>
    public void PostLoad(bool zIsInPartyGame)
    {
        // In a party game any restored activity is dropped first, so the drawing controller's
        // PostLoad below runs with no activity state.
        if (zIsInPartyGame)
        {
            // Return to Quizzing state
            this.StopActivity();
        }

        this.drawingActivityController.PostLoad();
    }
}

/*
 * Places a writing or drawing creation on child UI and renders it through a dedicated camera into
 * JPG bytes. A Prepare call fills the matching display, forces the NGUI panels to rebuild and
 * enters the preparing state. LateUpdate then counts frames and switches to ready once
 * FRAMES_TO_WAIT_BEFORE_CAPTURE frames have passed. Callers poll IsReadyForCapture before calling
 * CaptureImage, which returns null in any other state. Neither Prepare call hides the other
 * display, so switching between writing and drawing depends on HideAllDisplays, which also clears
 * the displays and resets the state to NONE.
 */
using UnityEngine;

public class SocialShareUgcImageView : MonoBehaviour
{
    /// <summary>
    /// With a value of 1, the state becomes ready on the second LateUpdate after preparing. The
    /// first call raises the counter from 0 to 1, and the second sees that 1 &gt;= 1.
    /// </summary>
    private const int FRAMES_TO_WAIT_BEFORE_CAPTURE = 1;

    [SerializeField] private Camera cameraForCapture;

    [SerializeField] private GameObject drawingCreationOwner;
    [SerializeField] private UITexture drawingCreationBaseTextureDisplay;
    [SerializeField] private UITexture drawingCreationForegroundTextureDisplay;

    [SerializeField] private GameObject writingCreationOwner;
    [SerializeField] private UILabel writingCreationLabel;

    /// <summary>
    /// Filled on the first refresh with every child panel, including inactive ones, and refilled
    /// only while it is null or empty.
    /// </summary>
    private UIPanel[] panelsToRefresh;
    private eState currentState = eState.NONE;
    private int framesSincePreparationsBegan;

    public bool IsReadyForCapture { get { return currentState == eState.READY_TO_CAPTURE; } }

    /// <summary>
    /// Only the preparing state changes here; NONE and READY_TO_CAPTURE stay as they are until a
    /// Prepare or Hide call.
    /// </summary>
    protected virtual void LateUpdate()
    {
        if (currentState == eState.PREPARING_FOR_CAPTURE)
        {
            if (framesSincePreparationsBegan >= FRAMES_TO_WAIT_BEFORE_CAPTURE)
            {
                currentState = eState.READY_TO_CAPTURE;
            }
            else
            {
                framesSincePreparationsBegan++;
            }
        }
    }

    public void PrepareToCaptureWritingCreationImage(string zQuestionText)
    {
        // The state and counter are reset before the display changes, so calling Prepare again
        // restarts the frame wait.
        currentState = eState.PREPARING_FOR_CAPTURE;
        framesSincePreparationsBegan = 0;

        ShowWritingCreationDisplay(zQuestionText);

        ForcePanelRefresh();
    }

    public void PrepareToCaptureDrawingCreationImage(string zBaseTextureId, string zForegroundTextureId = null)
    {
        currentState = eState.PREPARING_FOR_CAPTURE;
        framesSincePreparationsBegan = 0;

        ShowDrawingCreationDisplay(zBaseTextureId, zForegroundTextureId);

        ForcePanelRefresh();
    }

    public byte[] CaptureImage(int zWidth, int zHeight)
    {
        // Capturing outside READY_TO_CAPTURE logs an error and returns null instead of bytes.
        if (currentState != eState.READY_TO_CAPTURE)
        {
            Debug.LogError("attempt to capture when not ready");
            return null;
        }

        byte[] bytes = CaptureImageFromCamera(cameraForCapture, zWidth, zHeight);

        return bytes;
    }

    public void HideAllDisplays()
    {
        writingCreationOwner.EnsureActive(false);
        writingCreationLabel.text = string.Empty;

        drawingCreationOwner.EnsureActive(false);
        drawingCreationBaseTextureDisplay.mainTexture = null;
        drawingCreationForegroundTextureDisplay.mainTexture = null;

        currentState = eState.NONE;
    }

    /// <summary>
    /// Both textures come from DebugTextureProvider by id, and the base id is always looked up.
    /// </summary>
    private void ShowDrawingCreationDisplay(string zBaseTextureId,              string zForegroundTextureId = null)
    {
        drawingCreationBaseTextureDisplay.mainTexture =  DebugTextureProvider.Instance.GetTexture(zBaseTextureId).Texture;

        if (zForegroundTextureId != null)
        {
            drawingCreationForegroundTextureDisplay.mainTexture = DebugTextureProvider.Instance.GetTexture(zForegroundTextureId).Texture;
        }
        else
        {
            // A null foreground id clears any foreground left over from an earlier drawing.
            drawingCreationForegroundTextureDisplay.mainTexture = null;
        }

        NGUITools.SetActive(drawingCreationOwner, true);
    }

    private void ShowWritingCreationDisplay(string zQuestionText)
    {
        // The question text passes through BreakDownLongWords before it is shown.
        string label = GuiInputFieldHelper.BreakDownLongWords(zQuestionText);
        writingCreationLabel.text = label;

        NGUITools.SetActive(writingCreationOwner, true);
    }

    /// <summary>
    /// Renders the camera once into a new render texture of the requested size with a 16-bit depth
    /// buffer. The result is read into an RGB24 texture of the same size and encoded as JPG at
    /// quality 100.
    /// </summary>
    private static byte[] CaptureImageFromCamera(Camera zCaptureCamera, int zWidth, int zHeight)
    {
        RenderTexture renderTexture = new RenderTexture(zWidth, zHeight, 16, RenderTextureFormat.Default);

        zCaptureCamera.targetTexture = renderTexture;
        zCaptureCamera.Render();

        Texture2D temporaryTex = TextureHelper.CreateTexture2DWithDefaultSettings(zWidth, zHeight, TextureFormat.RGB24, false, false);

        CopyRenderTextureIntoTexture(renderTexture, temporaryTex);

        renderTexture.Release();
        return temporaryTex.EncodeToJPG(100);
    }

    private static void CopyRenderTextureIntoTexture(RenderTexture zRenderTexture, Texture2D zTexture)
    {
        // ReadPixels reads from RenderTexture.active, so the previous active texture is saved here
        // and restored after the read.
        RenderTexture oldRenderTexture = RenderTexture.active;

        RenderTexture.active = zRenderTexture;
        // The read covers the full render texture and writes it at the origin; the target texture
        // was created with the same width and height.
        zTexture.ReadPixels(new Rect(0, 0, zRenderTexture.width, zRenderTexture.height), 0, 0);

        RenderTexture.active = oldRenderTexture;
    }

    private void ForcePanelRefresh()
    {
        if (panelsToRefresh == null || panelsToRefresh.Length == 0)
        {
            panelsToRefresh = GetComponentsInChildren<UIPanel>(true);
        }

        foreach (UIPanel panel in panelsToRefresh)
        {
            // DontRequireReceiver lets the broadcast reach the panel and its children without
            // errors where no Update method exists.
            panel.BroadcastMessage("Update", SendMessageOptions.DontRequireReceiver);
            panel.RebuildAllDrawCalls();
            panel.Refresh();
            panel.Refresh();
        }
    }

    private enum eState
    {
        NONE,
        PREPARING_FOR_CAPTURE,
        READY_TO_CAPTURE
    }
}

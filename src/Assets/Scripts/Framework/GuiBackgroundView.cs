/*
 * Keeps the full-screen GUI background in step with app state, using two textures. The front
 * texture is loaded with the new image and revealed by a Sequence, then copied into the back
 * texture when the sequence ends. RefreshView drives this on every call: it picks a screen
 * background outside a party game or a scenario background inside one, advances the running
 * sequence by Time.deltaTime and swaps front to back at its end. displayedScreenType and
 * displayedScenario record what is shown, so a change starts only when the wanted value differs.
 * The pan and zoom helpers edit the back texture's uvRect by converting screen positions into
 * texture UV coordinates through the main camera.
 */
using UnityEngine;

public class GuiBackgroundView : SingletonMonoBehaviour<GuiBackgroundView>
{
	[SerializeField]
	private UITexture backgroundTexture;
	[SerializeField]
	private UITexture frontBgTexture;
	[SerializeField]
	private GameObject gradient;

	[SerializeField]
	private GuiBackgroundSequenceController sequenceController;

	/// <summary>
	/// Transition chosen for the latest change; null when the controller had no matching sequence,
	/// in which case the swap happens at once.
	/// </summary>
	private Sequence currentSequence;
	private Scenario.eScenarioType displayedScenario;
	private eGuiScreenType displayedScreenType;

	private const string DEFAULT_BACKGROUND = "-1";
	private const string DEBUG_BACKGROUND = "-2";
	/// <summary>
	/// UV rect that the data manager gives for the most recently requested background; the resets
	/// restore it.
	/// </summary>
	private Rect naturalTextureRect;
	/// <summary>
	/// Width and height recorded at the last ResetUV, which ResetZoom restores while keeping the
	/// current offset.
	/// </summary>
	private Rect backNaturalTextureRect = new Rect(0f, 0f, 1f, 1f);

	private void Awake()
	{
		frontBgTexture.gameObject.EnsureActive(false);
	}

	public void RefreshView()
	{
		// While a sequence is running, no new background is chosen, so a change requested
		// mid-transition waits until the sequence has been reset.
		PartyGameState partyGameState = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState;

		if (currentSequence == null || !currentSequence.IsRunning)
		{
			eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;

			// Screen backgrounds are used outside a party game, during profile creation, and while
			// waiting for a profile on the INITIAL screen; every other party-game state shows the
			// current scenario.
			if (!partyGameState.IsInPartyGame() || partyGameState.IsInProfileCreation() || (partyGameState.GameState == PartyGameState.ePartyGameState.GAME_STARTED_WAIT_FOR_PROFILE && screenType == eGuiScreenType.INITIAL))
			{
				EnsureCorrectBackgroundOutsidePartyGameIsShowing(screenType);
			}
			else
			{
				EnsureCorrectScenarioBackgroundShowing(partyGameState.CurrentScenario);
			}
		}

		if (currentSequence != null)
		{
			if (currentSequence.IsRunning) 
			{
				currentSequence.Advance(Time.deltaTime);
			}

			// On the call where the sequence finishes, the front image is moved to the back, and
			// Reset clears IsRunning so the next call can choose a new background again.
			if (currentSequence.HasFinished)
			{
				ShowFrontBgAsBackground();
				currentSequence.Reset();
			}
		}

		bool showGradient = ShouldShowGradients();
		gradient.SetActive(showGradient);
	}

	public void SetRect(Rect rect)
	{
		// C# float remainder keeps the sign: an x of 1.25 becomes 0.25 and -1.25 becomes -0.25, so
		// panning wraps around the texture instead of drifting without bound. Width and height are
		// not wrapped.
		rect.x = rect.x % 1f;		
		rect.y = rect.y % 1f;	
		backgroundTexture.uvRect = rect;
	}

	public void SetFrontBgRect(Rect rect)
	{
		rect.x = rect.x % 1f;		
		rect.y = rect.y % 1f;	
		frontBgTexture.uvRect = rect;
	}

	public Rect NaturalTextureRect
	{
		get { return naturalTextureRect; }
	}

	public Rect UVRect
	{
		get { return backgroundTexture.uvRect; }
	}

	public float BackgroundWidth
	{
		get { return backgroundTexture.width; }
	}

	public void MoveBackgroundRect(Vector2 zPixelVector)
	{
		// Note: There is an inverse relationship between the changing these .uvRect values and the image's movement direction.
		//       e.g. Moving the rect to the right (+X) actually moves the image to the left (-X)
		//       So we negate the offset as so:  Rect.center - movementOffsetVector

		Vector2 prePositionRatio    = GetProportionInTextureFromScreenPosition(Vector2.zero, backgroundTexture, true);
		Vector2 postPositionRatio   = GetProportionInTextureFromScreenPosition(Vector2.zero + zPixelVector, backgroundTexture, true);
		Vector2 ratioOffset         = postPositionRatio - prePositionRatio;

		Rect uvRect = UVRect;
		uvRect.center -= ratioOffset;

		SetRect(uvRect);
	}

	public void ScaleBackgroundRect(float zZoom, Vector2 zFocus)
	{
		// Note: If your "focus area" is bigger, it will appear to ZOOM OUT, and vice versa.

		Rect uvRect = UVRect;
		Vector2 preZoomRatio = GetProportionInTextureFromScreenPosition(zFocus, backgroundTexture, true);

		// A zoom of 2 halves the UV span, for example width 1 becomes 0.5, so half the texture
		// fills the widget and the image looks twice as large.
		uvRect.width /= zZoom;
		uvRect.height /= zZoom;
		SetRect(uvRect);

		// Remeasuring under the same focus point and shifting the centre by the difference keeps
		// the same texture spot under zFocus after the size change.
		Vector2 postZoomRatio = GetProportionInTextureFromScreenPosition(zFocus, backgroundTexture, true);
		Vector2 ratioOffset = postZoomRatio - preZoomRatio;

		uvRect = UVRect;
		uvRect.center -= ratioOffset;
		SetRect(uvRect);
	}

	public void ResetFrontBgUV()
	{
		SetFrontBgRect(new Rect(naturalTextureRect.x, naturalTextureRect.y, naturalTextureRect.width, naturalTextureRect.height));
	}

	public void ResetUV()
	{
		SetRect(new Rect(naturalTextureRect.x, naturalTextureRect.y, naturalTextureRect.width, naturalTextureRect.height));
		// Records the natural size so that a later ResetZoom can undo zooming without undoing
		// panning.
		backNaturalTextureRect = naturalTextureRect;
	}

	public void ResetZoom()
	{
		float xMin = backgroundTexture.uvRect.xMin;
		float yMin = backgroundTexture.uvRect.yMin;
		// Keeps the current xMin and yMin, so the view stays panned but returns to the size
		// recorded at the last ResetUV.
		Rect uvRect = new Rect(xMin,yMin,backNaturalTextureRect.width,backNaturalTextureRect.height);
		SetRect(uvRect);
	}

	/// <summary>
	/// Sets the back texture directly, with no sequence and no front texture. It leaves
	/// displayedScreenType and displayedScenario unchanged, so a later refresh can replace the
	/// forced image.
	/// </summary>
	public void ForceParticularBg(eGuiScreenType zScreenType)
	{
		Texture texture          = GetBackgroundTexture(zScreenType);
		naturalTextureRect  = GetBackgroundUVRect(zScreenType);
		int width           = GetBackgroundWidth(zScreenType);
		
		backgroundTexture.width = width;
		backgroundTexture.mainTexture = texture;

		ResetUV();
	}

	public void ChangeBgOutsidePartyGame(eGuiScreenType zScreenType)
	{
		EnsureCorrectBackgroundOutsidePartyGameIsShowing(zScreenType);
	}

	private void EnsureCorrectScenarioBackgroundShowing(Scenario.eScenarioType zScenario)
	{
		// Only a different scenario triggers loading; repeated calls for the shown scenario just
		// record the current screen type.
		if (displayedScenario != zScenario)
		{
			Texture texture = GetScenarioTexture(zScenario);
			int width = GetBackgroundWidth(zScenario);

			frontBgTexture.width = width;
			frontBgTexture.mainTexture = texture;
			naturalTextureRect = GetBackgroundUVRect(zScenario);

			// Get sequence for scenario
			eBackgroundSequenceType backgroundType = GetSequenceType(zScenario); 
			// The previous type must be read before displayedScenario is overwritten below,
			// because the pair decides whether the CUT or the SMOOTH sequence is used.
			eBackgroundSequenceType previousType = GetSequenceType (displayedScenario);
			SetCurrentSequence (previousType, backgroundType);

			displayedScenario = zScenario;

			// If the back texture already shows this image, no transition starts and the front
			// stays hidden, although its texture and width have been replaced.
			if(backgroundTexture.mainTexture != texture)
			{
				// start change
				if (currentSequence == null || !currentSequence.IsRunning)
				{
					frontBgTexture.gameObject.EnsureActive(true);
					ResetFrontBgUV();
					ChangeBg();
				}
			}
		}

		eGuiScreenType screenType = SingletonMonoBehaviour<StateManager>.Instance.AppState.GuiState.CurrentScreen.ScreenType;
		// Recording the current screen here means a later switch to the outside-party path for
		// this same screen type will not count as a change.
		displayedScreenType = screenType;
	}

	private void EnsureCorrectBackgroundOutsidePartyGameIsShowing(eGuiScreenType zType)
	{
		eGuiScreenType type = zType;

		if (displayedScreenType != type)
		{
			// Captured before the front texture is replaced and compared with the new texture, to
			// tell whether the image actually changes.
			Texture previousTexture = backgroundTexture.mainTexture;

			Texture texture = GetBackgroundTexture(type);
			naturalTextureRect = GetBackgroundUVRect(type);
			int width = GetBackgroundWidth(type);

			frontBgTexture.width = width;
			frontBgTexture.mainTexture = texture;

			// Get sequence for screen
			eBackgroundSequenceType backgroundType = GetSequenceType(type);
			// Read before displayedScreenType is updated, for the same CUT or SMOOTH pairing as
			// the scenario path.
			eBackgroundSequenceType previousType = GetSequenceType (displayedScreenType);
			SetCurrentSequence (previousType, backgroundType);

			displayedScreenType = type;

			if(previousTexture != texture)
			{
				// start change
				if (currentSequence == null || !currentSequence.IsRunning)
				{
					frontBgTexture.gameObject.EnsureActive(true);
					ResetFrontBgUV();
					ChangeBg();
				}
			}
		}
			
		// Clearing the scenario makes the next party-game refresh see a different scenario and
		// load its background again, unless that scenario is NONE.
		displayedScenario = Scenario.eScenarioType.NONE;
	}

	private void ChangeBg()
	{
		if (currentSequence == null)
		{
			ShowFrontBgAsBackground();
			return;
		}
		// Reset before Begin restarts the sequence from its start even if it was used for a
		// previous change.
		currentSequence.Reset();
		currentSequence.Begin();
	}

	// The front texture becomes the background, and the front is hidden again.
	private void ShowFrontBgAsBackground()
	{
		// ResetUV uses naturalTextureRect, which already holds the rect of the image being
		// promoted, so the back texture gets that image's natural framing.
		ResetUV();
		backgroundTexture.width = frontBgTexture.width;
		backgroundTexture.height = frontBgTexture.height;
		backgroundTexture.mainTexture = frontBgTexture.mainTexture;
		frontBgTexture.gameObject.EnsureActive(false);
		// Alpha is set to zero so the next transition starts from a hidden front image.
		frontBgTexture.alpha = 0;
	}

	/***************
	 * SETTER METHODS
	 **************/

	private void SetCurrentSequence(eBackgroundSequenceType zCurrentType, eBackgroundSequenceType zNextType)
	{
		currentSequence = sequenceController.GetSequence(zCurrentType, zNextType);
	}

	/***************
	 * DATA METHODS
	 **************/

	private Texture GetScenarioTexture(Scenario.eScenarioType zScenario)
	{
		return ScenarioDataManager.Instance.LoadManagedTexture(zScenario);
	}

	private Texture GetBackgroundTexture(eGuiScreenType zScreen)
	{
		return ScenarioDataManager.Instance.LoadManagedTexture(zScreen);
	}

	private int GetBackgroundWidth(Scenario.eScenarioType zScenario)
	{
		return ScenarioDataManager.Instance.GetManagedTextureWidth(zScenario);
	}

	private int GetBackgroundWidth(eGuiScreenType zScreen)
	{
		return ScenarioDataManager.Instance.GetManagedTextureWidth(zScreen);
	}

	private Rect GetBackgroundUVRect(Scenario.eScenarioType zScenario)
	{
		return ScenarioDataManager.Instance.GetManagedTextureUVRect(zScenario);
	}

	private Rect GetBackgroundUVRect(eGuiScreenType zScreenType)
	{
		return ScenarioDataManager.Instance.GetManagedTextureUVRect(zScreenType);
	}

	private eBackgroundSequenceType GetSequenceType(Scenario.eScenarioType zScenario)
	{
		return ScenarioDataManager.Instance.GetSequenceType(zScenario);
	}

	private eBackgroundSequenceType GetSequenceType(eGuiScreenType zScreenType)
	{
		return ScenarioDataManager.Instance.GetSequenceType(zScreenType);
	}

	private bool ShouldShowGradients()
	{
		bool showGradient       = true;

		return showGradient;
	}
		
	/***************
	 * HELPER METHODS
	 **************/

	/// <summary>
	/// Returns the proportional position like UIRect.relativeSize, just for UITextures instead of NGUI widgets
	/// </summary>
	/// <returns>The proportion in widget from screen position.</returns>
	/// <param name="zScreenPosition">Z screen position.</param>
	private static Vector2 GetProportionInTextureFromScreenPosition(Vector2 zScreenPosition, UITexture zUITexture, bool zTrackOutsideWidget)
	{
		// Maps the fractional widget position into the current uvRect span, giving the texture
		// coordinate under that screen point; the result depends on the current pan and zoom.
		Vector2	widgetPosition  = GetProportionInWidgetFromScreenPosition(zScreenPosition, zUITexture, zTrackOutsideWidget);
		Rect	interestedArea  = zUITexture.uvRect;
		float	x               = MoreMathf.Lerp(interestedArea.xMin, interestedArea.xMax, widgetPosition.x, zTrackOutsideWidget);
		float	y               = MoreMathf.Lerp(interestedArea.yMin, interestedArea.yMax, widgetPosition.y, zTrackOutsideWidget);

		return new Vector2(x, y);
	}

	/// <summary>
	/// Returns the proportional position like UIRect.relativeSize
	/// </summary>
	/// <returns>The proportion in widget from screen position.</returns>
	/// <param name="zScreenPosition">Z screen position.</param>
	/// <param name="zTrackOutsideWidget">Whether positions outside the widget are still tracked.</param>
	private static Vector2 GetProportionInWidgetFromScreenPosition(Vector2 zScreenPosition, UIWidget zUIWidget, bool zTrackOutsideWidget)
	{
		// Note: There is an inverse relationship between the changing these .uvRect values and the image's movement direction.

		Vector2 topLeftCorner       = zUIWidget.worldCorners[0];
		// Corners 0 and 2 are opposite corners of the widget; projecting them through Camera.main
		// gives its screen-space extent, so a main camera must exist.
		Vector2 bottomRightCorner   = zUIWidget.worldCorners[2];
		Vector2 pixelTopLeftCorner  = Camera.main.WorldToScreenPoint(topLeftCorner);
		Vector2 pixelBtmRightCorner = Camera.main.WorldToScreenPoint(bottomRightCorner);

		// Gives the point's fraction across the widget on each axis; zTrackOutsideWidget is passed
		// on so points beyond the widget's edges can still be measured.
		float x = MoreMathf.InverseLerp(pixelTopLeftCorner.x, pixelBtmRightCorner.x, zScreenPosition.x, zTrackOutsideWidget);
		float y = MoreMathf.InverseLerp(pixelTopLeftCorner.y, pixelBtmRightCorner.y, zScreenPosition.y, zTrackOutsideWidget);

		return new Vector2(x, y);
	}

	public class TextureData
	{
		public Texture  texture;
		public int      width;
		public int      height;
	}
}

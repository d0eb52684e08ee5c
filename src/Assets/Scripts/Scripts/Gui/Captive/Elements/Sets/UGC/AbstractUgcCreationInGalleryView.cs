/*
 * Shows one slot for a user-made creation, switching between drawing, writing and blank visuals by
 * challenge type and raising a typed click event. RefreshView resolves a missing or invalid
 * creation to type NONE with an empty id and disables the button. It rebuilds the child views only
 * when the id or type differs from what is shown. The arguments for the click event come from the
 * subclass through GenerateEventArgs.
 */
using UnityEngine;


public abstract class AbstractUgcCreationInGalleryView<EventArgsType> : WidgetLayoutElement where EventArgsType : GuiUserInputEventArgs
{
	[SerializeField]
	private UgcDrawingCreationVisualsView drawingView = null;
	[SerializeField]
	private UgcWritingCreationVisualsView writingView = null;
	[SerializeField]
	private UgcBlankCreationVisualsView noCreationView = null;
	[SerializeField]
	private GuiSimpleButtonView button = null;

	private WrappedEvent<EventArgsType> creationClickedEvent = new WrappedEvent<EventArgsType>();
	public IListenableEvent<EventArgsType> OnCreationClicked
	{
		get { return this.creationClickedEvent; }
	}

	private eUgcChallengeType displayedType;
	/// <summary>
	/// The id and type last passed to the child views; they are compared on each refresh to skip
	/// redundant rebuilds.
	/// </summary>
	private string displayedUgcId;
	protected string DisplayedUgcId
	{
		get { return displayedUgcId; }
	}

	protected override void Awake()
	{
		base.Awake();
		// Registered once in Awake, so a click fires even when no creation is shown; in that case
		// the handler receives the empty id.
		button.ButtonClickedEvent.RegisterListener(HandleCreationClicked);
	}

	public virtual void RefreshView(UgcCompleteCreationState zCreationState)
	{
		string ugcId;
		eUgcChallengeType challengeType;

		// A null state or an id that fails IsUgcGuidValid counts as having no creation: the blank
		// view shows and the button is made non-interactive.
		if(zCreationState == null || UgcHelper.IsUgcGuidValid(zCreationState.UGCId) == false)
		{
			challengeType = eUgcChallengeType.NONE;
			ugcId = UgcHelper.EmptyGuid;
			button.EnsureInteractivitySet(false);
		}
		else
		{
			challengeType = zCreationState.ChallengeType;
			ugcId = zCreationState.UGCId;
			button.EnsureInteractivitySet(true);
		}

		// Only a change of id or type rebuilds the child views and marks the layout dirty; a
		// refresh that repeats the same creation skips the layout pass.
		if(ugcId != this.displayedUgcId || challengeType != this.displayedType)
		{
			this.RefreshCreationViews(challengeType, zCreationState);

			this.displayedUgcId = ugcId;
			this.displayedType = challengeType;

			this.FlagAsDirtySinceLastLayout();
		}
		else
		{
			// On an unchanged creation, this only reloads a drawing thumbnail that is missing; a
			// null or non-drawing state casts to null and sets no texture.
			drawingView.RetrieveAndSetTextureIfMissing(zCreationState, UgcDrawingCreationVisualsView.eVisibilitySetting.CREATE_HUB_VISIBLE_THUMBNAIL);
		}
	}

	private void RefreshCreationViews(eUgcChallengeType zChallengeType, UgcCompleteCreationState zChallengeState)
	{
		// Every child view is refreshed; each one decides for itself whether to show for the given
		// type.
		var displayMode = UgcDrawingCreationVisualsView.eVisibilitySetting.CREATE_HUB_VISIBLE_THUMBNAIL;

		this.drawingView.RefreshCreation(zChallengeType, zChallengeState, displayMode);
		this.writingView.RefreshCreation(zChallengeType, zChallengeState);
		this.noCreationView.RefreshCreation(zChallengeType);
	}

	private void HandleCreationClicked()
	{
		EventArgsType args = GenerateEventArgs(displayedUgcId);
		creationClickedEvent.Trigger(args);
	}

	protected abstract EventArgsType GenerateEventArgs(string zUgcId);
}

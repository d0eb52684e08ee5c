/*
 * Holds a drawing screen's live state: layout modes and intent copied from its
 * DrawingScreenInitialConfiguration, the flow stage, whether size selection is shown, and whether
 * the canvas holds an ongoing or a completed drawing. Readers get getter-only properties except
 * State, which has a public setter; confirmation area and size selection change through
 * IWritableDrawingScreenState, and SetCompletedTextureId is the only way to switch the texture
 * mode.
 */
using System;
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class DrawingScreenState : TransitioningGuiScreenState, IWritableDrawingScreenState, IWritableGuiScreenState
{
	/// <summary>
	/// zConfiguration must be non-null because every copied field is read from it; the factory
	/// supplies the top-drawer preset when the passed configuration does not match.
	/// </summary>
	public DrawingScreenState(DrawingScreenInitialConfiguration zConfiguration) : base(eGuiScreenType.DRAWING)
	{
		this.navigationAreaMode = zConfiguration.NavigationAreaMode;
		this.intent = zConfiguration.Intent;
		this.isSizeSelectionShowing = false;
		this.state = DrawingScreenState.eScreenFlowState.IN;
		this.textureMode = eDrawingScreenTextureMode.ONGOING_DRAWING;
		// An empty id goes with ONGOING_DRAWING until SetCompletedTextureId replaces both.
		this.completedDrawingId = string.Empty;
		// Copied as is, so this is null if the configuration came from its parameterless
		// constructor and was never filled.
		this.instructionLabelText = zConfiguration.InstructionText;
		this.instructionTextIsStringId = zConfiguration.InstructionTextIsStringId;
		this.confirmationAreaMode = eDrawingScreenConfirmationAreaMode.SHOWING_TOOLS;
	}

	/// <summary>
	/// Leaves every field at its type default, with null strings and zero-valued enums, for the
	/// serializer to populate.
	/// </summary>
	[Obsolete("For Serialization only")]
	public DrawingScreenState() : base(eGuiScreenType.DRAWING)
	{
	}

	[JsonProperty]
	private eDrawingScreenConfirmationAreaMode confirmationAreaMode;

	[JsonProperty]
	private eGuiNavigationAreaMode navigationAreaMode;

	[JsonProperty]
	private eDrawingScreenIntent intent;

	[JsonProperty]
	private bool isSizeSelectionShowing;

	[JsonProperty]
	private DrawingScreenState.eScreenFlowState state;

	[JsonProperty]
	private eDrawingScreenTextureMode textureMode;

	[JsonProperty]
	private string completedDrawingId;

	[JsonProperty]
	private string instructionLabelText;

	[JsonProperty]
	private bool instructionTextIsStringId;

	public DrawingScreenState.eScreenFlowState State
	{
		get
		{
			return this.state;
		}
		set
		{
			this.state = value;
		}
	}

	public eDrawingScreenConfirmationAreaMode ConfirmationAreaMode
	{
		get
		{
			return this.confirmationAreaMode;
		}
	}

	public eGuiNavigationAreaMode NavigationAreaMode
	{
		get
		{
			return this.navigationAreaMode;
		}
	}

	public eDrawingScreenIntent Intent
	{
		get
		{
			return this.intent;
		}
	}

	public eDrawingScreenTextureMode TextureMode
	{
		get
		{
			return this.textureMode;
		}
	}

	public string CompletedDrawingId
	{
		get
		{
			return this.completedDrawingId;
		}
	}

	public bool IsSizeSelectionShowing
	{
		get
		{
			return this.isSizeSelectionShowing;
		}
	}

	public string InstructionLabelText
	{
		get
		{
			return this.instructionLabelText;
		}
	}

	public bool InstructionTextIsStringId
	{
		get
		{
			return this.instructionTextIsStringId;
		}
	}

	bool IWritableDrawingScreenState.IsSizeSelectionShowing
	{
		get
		{
			return this.isSizeSelectionShowing;
		}
		set
		{
			this.isSizeSelectionShowing = value;
		}
	}

	eDrawingScreenConfirmationAreaMode IWritableDrawingScreenState.ConfirmationAreaMode
	{
		get
		{
			return this.confirmationAreaMode;
		}
		set
		{
			this.confirmationAreaMode = value;
		}
	}

	/// <summary>
	/// Sets the mode and the id together, so after this call TextureMode is COMPLETED_DRAWING and
	/// CompletedDrawingId holds the given id.
	/// </summary>
	void IWritableDrawingScreenState.SetCompletedTextureId(string zTextureId)
	{
		this.textureMode = eDrawingScreenTextureMode.COMPLETED_DRAWING;
		this.completedDrawingId = zTextureId;
	}

	public enum eScreenFlowState
	{
		IN,
		LEAVING
	}
}

/*
 * Configures holding screens with custom text, a flag telling whether that text is a string id,
 * and small-camera overlay support. The factory reads the text and the flag for general holding
 * screens, and subclasses reuse these fields for other holding screens.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class HoldingScreenInitialConfiguration : GuiScreenInitialConfiguration
{
	public HoldingScreenInitialConfiguration()
	{
	}

	public HoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType zSmallCameraSupport)
	{
		this.smallCameraSupport = zSmallCameraSupport;
	}

	/// <summary>
	/// Initialised here so both constructors start with empty text rather than null.
	/// </summary>
	[JsonProperty]
	private string customText = string.Empty;

	[JsonProperty]
	private bool customTextIsStringId;

	[JsonProperty]
	private eGuiScreenOverlaySupportType smallCameraSupport;

	public string CustomText
	{
		get
		{
			return this.customText;
		}
		set
		{
			this.customText = value;
		}
	}

	public bool CustomTextIsStringId
	{
		get
		{
			return this.customTextIsStringId;
		}
		set
		{
			this.customTextIsStringId = value;
		}
	}

	public eGuiScreenOverlaySupportType SmallCameraSupport
	{
		get
		{
			return this.smallCameraSupport;
		}
		set
		{
			this.smallCameraSupport = value;
		}
	}

	/// <summary>
	/// Shared presets with public setters; customise a Clone of one, not the preset itself, or
	/// every later user sees the change.
	/// </summary>
	public static HoldingScreenInitialConfiguration WithSmallCamera = new HoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType.FORCE_APPEAR);

	public static HoldingScreenInitialConfiguration WithoutSmallCamera = new HoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType.NOT_SUPPORTED);
}

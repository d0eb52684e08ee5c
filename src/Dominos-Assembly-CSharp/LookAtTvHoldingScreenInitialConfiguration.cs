/*
 * Holding configuration subclass with no fields of its own. Its WithSmallCamera and
 * WithoutSmallCamera hide the base class presets of the same names, so naming this class returns
 * instances of this subtype.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class LookAtTvHoldingScreenInitialConfiguration : HoldingScreenInitialConfiguration
{
	public LookAtTvHoldingScreenInitialConfiguration()
	{
	}

	public LookAtTvHoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType zSmallCameraSupport) : base(zSmallCameraSupport)
	{
	}

	public static LookAtTvHoldingScreenInitialConfiguration WithSmallCamera = new LookAtTvHoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType.FORCE_APPEAR);

	public static LookAtTvHoldingScreenInitialConfiguration WithoutSmallCamera = new LookAtTvHoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType.NOT_SUPPORTED);
}

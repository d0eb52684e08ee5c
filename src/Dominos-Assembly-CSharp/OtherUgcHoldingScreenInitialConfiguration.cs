/*
 * Holding configuration for the other-UGC holding screen; the factory passes its CustomText to
 * OtherUgcHoldingScreenState. Its static presets hide the base class ones of the same names and
 * return this subtype.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class OtherUgcHoldingScreenInitialConfiguration : HoldingScreenInitialConfiguration
{
	public OtherUgcHoldingScreenInitialConfiguration()
	{
	}

	public OtherUgcHoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType zSmallCameraSupport) : base(zSmallCameraSupport)
	{
	}

	public static OtherUgcHoldingScreenInitialConfiguration WithSmallCamera = new OtherUgcHoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType.FORCE_APPEAR);

	public static OtherUgcHoldingScreenInitialConfiguration WithoutSmallCamera = new OtherUgcHoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType.NOT_SUPPORTED);
}

/*
 * Holding configuration for the other-photo holding screen; the factory hands its CustomText to
 * OtherPhotoHoldingScreenState as the player name. Its static presets hide the base class presets
 * of the same names.
 */
using Newtonsoft.Json;

[JsonObject(MemberSerialization.OptIn)]
public class OtherPhotoHoldingScreenInitialConfiguration : HoldingScreenInitialConfiguration
{
	public OtherPhotoHoldingScreenInitialConfiguration()
	{
	}

	public OtherPhotoHoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType zSmallCameraSupport) : base(zSmallCameraSupport)
	{
	}

	public static OtherPhotoHoldingScreenInitialConfiguration WithSmallCamera = new OtherPhotoHoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType.FORCE_APPEAR);

	public static OtherPhotoHoldingScreenInitialConfiguration WithoutSmallCamera = new OtherPhotoHoldingScreenInitialConfiguration(eGuiScreenOverlaySupportType.NOT_SUPPORTED);
}

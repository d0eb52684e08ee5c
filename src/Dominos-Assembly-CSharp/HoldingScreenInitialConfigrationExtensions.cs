/// <summary>
/// Copies a holding configuration's small-camera support and custom text into a new, separate
/// instance.
/// </summary>
public static class HoldingScreenInitialConfigrationExtensions
{
	public static HoldingScreenInitialConfiguration Clone(this HoldingScreenInitialConfiguration zOriginal)
	{
		return new HoldingScreenInitialConfiguration(zOriginal.SmallCameraSupport)
		{
			CustomText = zOriginal.CustomText
		};
	}
}

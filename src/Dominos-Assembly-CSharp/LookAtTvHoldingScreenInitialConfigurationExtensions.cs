/// <summary>
/// Returns a new instance with the original's small-camera support and custom text, leaving shared
/// presets untouched.
/// </summary>
public static class LookAtTvHoldingScreenInitialConfigurationExtensions
{
	public static LookAtTvHoldingScreenInitialConfiguration Clone(this LookAtTvHoldingScreenInitialConfiguration zOriginal)
	{
		return new LookAtTvHoldingScreenInitialConfiguration(zOriginal.SmallCameraSupport)
		{
			CustomText = zOriginal.CustomText
		};
	}
}

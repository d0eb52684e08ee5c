/// <summary>
/// Creates a new instance copying small-camera support and custom text, leaving the source
/// configuration unchanged.
/// </summary>
public static class OtherUgcHoldingScreenInitialConfigurationExtensions
{
	public static OtherUgcHoldingScreenInitialConfiguration Clone(this OtherUgcHoldingScreenInitialConfiguration zOriginal)
	{
		return new OtherUgcHoldingScreenInitialConfiguration(zOriginal.SmallCameraSupport)
		{
			CustomText = zOriginal.CustomText
		};
	}
}

/// <summary>
/// Makes an independent copy carrying small-camera support and custom text, so changing it leaves
/// the source untouched.
/// </summary>
public static class OtherPhotoHoldingScreenInitialConfigurationExtensions
{
	public static OtherPhotoHoldingScreenInitialConfiguration Clone(this OtherPhotoHoldingScreenInitialConfiguration zOriginal)
	{
		return new OtherPhotoHoldingScreenInitialConfiguration(zOriginal.SmallCameraSupport)
		{
			CustomText = zOriginal.CustomText
		};
	}
}

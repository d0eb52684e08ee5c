/*
 * Small camera overlay state with only the inherited transition phase and types. The factory
 * builds it with no configuration.
 */
using Newtonsoft.Json;


[JsonObject(MemberSerialization.OptIn)]
public class SmallCameraOverlayState : TransitioningGuiOverlayState, IWritableSmallCameraOverlayState
{
	public SmallCameraOverlayState() : base(eGuiOverlayType.SMALL_CAMERA)
	{
	}
}

/// <summary>
/// Holds a static flag for whether image sharing is unlocked; it starts locked. EnsureLocked clears
/// the flag, and GetMessageType maps it to LOCKED or UNLOCKED. ShowFullScreenWarning fills in the
/// warning's title, message and button text before setting Showing. The front-end button check and
/// the lock label both return fixed values.
/// </summary>
public static class DebugSocialShareLockdown
{
	public static bool ShowUnlockButtonInFrontEnd()
	{
		return false;
	}

	public static void EnsureLocked()
	{
		DebugSocialShareLockdown.IsAllowedToShareImages = false;
	}

	public static void ShowFullScreenWarning()
	{
		DebugFullScreenWarning.Title = DisplayTextConstants.DEBUG_PREFIX + "WARNING!";
		DebugFullScreenWarning.Message = "You've just unlocked image sharing!\n\nThe next time you share a UGC or similar to Facebook, Twitter, etc. it will share the ACTUAL IMAGE. Make sure you know what you're doing re: test accounts and privacy!\n\n(Press the button again to lock it back up.)";
		DebugFullScreenWarning.ButtonLabel = "I UNDERSTAND";
		DebugFullScreenWarning.Showing = true;
	}

	public static string DetermineLockButtonLabel()
	{
		return DisplayTextConstants.DEBUG_PREFIX + "SHARE LOCK PERMANENTLY ON";
	}

	private static DebugSocialShareLockdown.eMessageType GetMessageType()
	{
		if (DebugSocialShareLockdown.IsAllowedToShareImages)
		{
			return DebugSocialShareLockdown.eMessageType.UNLOCKED;
		}
		return DebugSocialShareLockdown.eMessageType.LOCKED;
	}

	public static bool IsAllowedToShareImages = false;

	public enum eMessageType
	{
		NONE,
		LOCKED,
		UNLOCKED
	}
}

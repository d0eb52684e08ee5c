/// <summary>
/// Shared display text constant: a prefix string ending in a space.
/// </summary>
public static class DisplayTextConstants
{
	public const string DEBUG_PREFIX = "[DEBUG] ";
}

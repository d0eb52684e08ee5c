public static class ePassPlayPauseState
{
	public const PassPlayState.ePauseState PAUSED = PassPlayState.ePauseState.PAUSED;
}

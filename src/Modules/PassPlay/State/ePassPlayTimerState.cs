public static class ePassPlayTimerState
{
	public const PassPlayState.eDrawingTimerState FINISHED = PassPlayState.eDrawingTimerState.FINISHED;
}

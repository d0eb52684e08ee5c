/*
 * Shows the pass-play drawing timer each refresh, reading the remaining time from app state and
 * formatting it to one decimal place. ManageLabelColour picks the label colour and reports when
 * the timer has just come back from the inactive colour. Pulse uses that report, or a match
 * against pulseNumbers, to start and advance the pulse sequence. A small state machine raises
 * EndSound once when the countdown reaches zero. The relayer listens to EndSound.
 */
using System.Collections.Generic;
using UnityEngine;

public class TimerDisplayOverlayView : GuiTransitioningOverlayView<TimerDisplayOverlayState> {
	public enum eSoundState{
		NONE,
		STARTED,
		END_FADE,
		FINISHED
	}
	/// <summary>
	/// BeforeFirstRefresh sets this to STARTED, and ManageSound only moves it forward: STARTED,
	/// then END_FADE, then FINISHED.
	/// </summary>
	eSoundState state;

	[SerializeField]
	private List<float> pulseNumbers;
	[SerializeField]
	private Color normalColour;
	[SerializeField]
	private Color inactiveColour;
	[SerializeField]
	private Color warningColour;
	[SerializeField]
	private float redNumbersTime;
	[SerializeField]
	private Sequence pulseSequence;

	private UILabel timerLabel;

	protected WrappedEvent<float> soundFade = new WrappedEvent<float>();
	public IListenableEvent<float> SoundFade
	{
		get
		{
			return this.soundFade;
		}
	}

	protected WrappedEvent endSound = new WrappedEvent();
	public IListenableEvent EndSound
	{
		get
		{
			return this.endSound;
		}
	}
	
	public override eGuiOverlayType OverlayType
	{
		get
		{
			return eGuiOverlayType.TIMER_DISPLAY;
		}
	}

	public override void PrepareForDeviceType(eDeviceType zDeviceType)
	{
		base.PrepareForDeviceType(zDeviceType);

		this.EnsureChildFound(ref this.timerLabel);
	}

	public override void BeforeFirstRefresh ()
	{
		state = eSoundState.STARTED;
		base.BeforeFirstRefresh ();
	}

	public override void RefreshView(TimerDisplayOverlayState zOverlayState)
	{
		base.RefreshView(zOverlayState);

		// While transitioning out, the label, colour, pulse and sound state stay as they were on
		// the last refresh.
		if(zOverlayState.TransitionPhase == eTransitionPhase.TRANSITIONING_OUT)
		{
			return;
		}

		float time = StateManager.Instance.AppState.PassPlayState.DrawingTimer;
		this.timerLabel.text = time.ToString("0.0");

		bool forcePulse = ManageLabelColour(time);

		Pulse(time, forcePulse);
		ManageSound(time);
	}

	private bool ManageLabelColour(float zDrawingTimer)
	{
		bool forcePulse = false;

		// Warning colour takes priority over the FINISHED check, so a finished timer at or below
		// redNumbersTime still shows the warning colour.
		if(zDrawingTimer <= this.redNumbersTime)
		{
			this.timerLabel.color = this.warningColour;
		}
		else if(StateManager.Instance.AppState.PassPlayState.DrawingTimerState == PassPlayState.eDrawingTimerState.FINISHED)
		{
			this.timerLabel.color = this.inactiveColour;
		}
		else
		{
			// The colour is checked before it is overwritten, so a pulse is forced only on the
			// first refresh after leaving the inactive colour.
			if(this.timerLabel.color == this.inactiveColour)
			{
				forcePulse = true;
			}
			this.timerLabel.color = this.normalColour;
		}

		return forcePulse;
	}

	private void Pulse(float zTime, bool zForcePulse)
	{
		// Parsed as (!IsRunning && ShouldPulse) || zForcePulse, so a forced pulse restarts the
		// sequence even while it is running.
		if(!this.pulseSequence.IsRunning && ShouldPulse(zTime) || zForcePulse)
		{
			this.pulseSequence.Begin();
		}
		if(this.pulseSequence.IsRunning)
		{
			this.pulseSequence.Advance(Time.deltaTime);
		}
	}
	private bool ShouldPulse(float zTime)
	{
		// Rounds to the nearest tenth, matching the displayed value: 3.04 becomes 30.4, rounds to
		// 30, and gives 3.0, which matches a pulseNumbers entry of 3.0.
		float roundedTime = Mathf.Round(zTime*10f)/10;

		if(this.pulseNumbers.Exists(x => x == roundedTime))
		{
			return true;
		}

		return false;
	}

	private void ManageSound(float zTime)
	{
		switch(state)
		{
		case eSoundState.STARTED:
			// Uses a strict < here, while the colour check uses <=. With redNumbersTime 5, the
			// label turns red at 5.0 but this state changes only at 4.9 or below.
			if(zTime < redNumbersTime)
			{
				state = eSoundState.END_FADE;
			}
			break;
		case eSoundState.END_FADE:
			// endSound fires once; after FINISHED no case matches, so later refreshes at zero do
			// nothing until BeforeFirstRefresh resets the state.
			if(zTime <= 0f)
			{
				endSound.Trigger();
				state = eSoundState.FINISHED;
			}
			break;
		}
	}
}

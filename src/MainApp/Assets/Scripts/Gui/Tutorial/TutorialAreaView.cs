/*
 * Base for tutorial instruction areas, driven each refresh by TutorialOverlayView with the step,
 * visual mode and tutorial type. ManageMode reacts only to mode changes: OPEN activates the area,
 * CLOSING starts the closing sequence, and CLOSED resets it. RefreshView advances the closing
 * sequence and raises CompletedCloseEvent once it has finished. Subclasses hook ManageOpenMode and
 * RefreshView.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialAreaView : MonoBehaviour
{	
	/// <summary>
	/// Holds the type from the previous RefreshView until the base call updates it, which lets
	/// subclasses detect a change of type.
	/// </summary>
	protected eTutorialType type;

	protected WrappedEvent closeEvent = new WrappedEvent();
	public IListenableEvent CloseEvent
	{
		get
		{
			return this.closeEvent;
		}
	}

	protected WrappedEvent completedCloseEvent = new WrappedEvent();
	public IListenableEvent CompletedCloseEvent
	{
		get
		{
			return this.completedCloseEvent;
		}
	}

	[SerializeField]
	private List<TutorialRefreshableView> extraViewsAllSteps;

	[SerializeField]
	protected Sequence closingSequence;
	public virtual eTutorialTemplateType VisualType
	{
		get
		{
			return eTutorialTemplateType.NONE;
		}
	}

	public bool IsRunningClosingSequence
	{
		get
		{
			return this.closingSequence.IsRunning;
		}
	}

	protected eTutorialVisualMode currentVisualMode;

	public virtual void BeforeFirstRefresh ()
	{
		for (int i = 0; i < this.extraViewsAllSteps.Count; i++)
		{
			this.extraViewsAllSteps[i].BeforeFirstRefresh();
		}

		// The object is active only while the resets run and is left inactive. In this code it is
		// reactivated only through ManageOpenMode.
		this.gameObject.EnsureActive(true);
		this.currentVisualMode = eTutorialVisualMode.CLOSED;
		this.closingSequence.Reset();
		this.type = eTutorialType.NONE;
		this.gameObject.EnsureActive(false);
	}

	public virtual void RefreshView (int zInstructionStep, eTutorialVisualMode zMode, eTutorialType zType)
	{
		for (int i = 0; i < this.extraViewsAllSteps.Count; i++)
		{
			this.extraViewsAllSteps[i].RefreshView();
		}

		this.type = zType;
		ManageMode(zMode);

		if(this.closingSequence.IsRunning)
		{
			closingSequence.Advance(Time.deltaTime);
		}
		else if(this.closingSequence.HasFinished)
		{
			this.completedCloseEvent.Trigger();
		}
	}

	protected void ManageMode(eTutorialVisualMode zMode)
	{
		// Repeated refreshes with the same mode do nothing. This keeps OPEN from re-running
		// ManageOpenMode and keeps the closing sequence from restarting each frame.
		if(this.currentVisualMode != zMode)
		{
			if(zMode == eTutorialVisualMode.OPEN)
			{
				ManageOpenMode();
			}
			else if(zMode == eTutorialVisualMode.CLOSING)
			{
				if(!this.closingSequence.IsRunning)
				{
					this.closingSequence.Begin();
				}
			}
            else if (zMode == eTutorialVisualMode.CLOSED)
            {
                this.closingSequence.Reset();
            }

			this.currentVisualMode = zMode;
		}
	}

	protected virtual void ManageOpenMode()
	{
		this.gameObject.EnsureActive(true);
		this.closingSequence.Reset();
	}
}

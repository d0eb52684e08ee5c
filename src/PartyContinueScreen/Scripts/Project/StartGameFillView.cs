/*
 * Collects the NguiSpriteFillButtonView components under this object in Awake and merges their
 * completion, proportion and not-pressed events into three events of its own. Refresh calls go to
 * every collected button in list order, while Proportion and DurationLeftAtProportion read only
 * the first one. With no buttons collected, the refresh loops do nothing and GetFirst returns
 * null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class StartGameFillView : MonoBehaviour
{
	private List<NguiSpriteFillButtonView> fillButtonViews = new List<NguiSpriteFillButtonView>();

	protected WrappedEvent fillCompleteEvent = new WrappedEvent();

	protected WrappedEvent<float> fillUpdateProportionEvent = new WrappedEvent<float>();

	protected WrappedEvent fillNotPressedEvent = new WrappedEvent();

	public IListenableEvent FillCompleteEvent
	{
		get
		{
			return fillCompleteEvent;
		}
	}

	public IListenableEvent<float> FillUpdateProportionEvent
	{
		get
		{
			return fillUpdateProportionEvent;
		}
	}

	public IListenableEvent FillNotPressedEvent
	{
		get
		{
			return fillNotPressedEvent;
		}
	}

	public float Proportion
	{
		get
		{
			return GetFirst().Proportion;
		}
	}

	public float DurationLeftAtProportion(float zProp)
	{
		return GetFirst().DurationLeftAtProportion(zProp);
	}

	public void BeforeFirstRefreshView()
	{
		for (int i = 0; i < fillButtonViews.Count; i++)
		{
			NguiSpriteFillButtonView nguiSpriteFillButtonView = fillButtonViews[i];
			nguiSpriteFillButtonView.BeforeFirstRefresh();
		}
	}

	public void RefreshView()
	{
		for (int i = 0; i < fillButtonViews.Count; i++)
		{
			NguiSpriteFillButtonView nguiSpriteFillButtonView = fillButtonViews[i];
			nguiSpriteFillButtonView.RefreshView();
		}
	}

	private NguiSpriteFillButtonView GetFirst()
	{
		if (fillButtonViews.Count < 1)
		{
			return null;
		}
		return fillButtonViews[0];
	}

	protected void Awake()
	{
		// GetComponentsInChildren without arguments skips inactive children and includes this
		// object's own component if it has one.
		fillButtonViews.AddRange(GetComponentsInChildren<NguiSpriteFillButtonView>());
		for (int i = 0; i < fillButtonViews.Count; i++)
		{
			NguiSpriteFillButtonView nguiSpriteFillButtonView = fillButtonViews[i];
			// With several buttons, each completion triggers fillCompleteEvent, so it can fire
			// once per button.
			nguiSpriteFillButtonView.FillCompleteEvent.RegisterListener(fillCompleteEvent.Trigger);
			nguiSpriteFillButtonView.FillUpdateProportionEvent.RegisterListener(fillUpdateProportionEvent.Trigger);
			nguiSpriteFillButtonView.FillNotPressedEvent.RegisterListener(fillNotPressedEvent.Trigger);
		}
	}
}

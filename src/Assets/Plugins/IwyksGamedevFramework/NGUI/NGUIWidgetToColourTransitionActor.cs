/*
 * A colour transition that captures the widget's current colour on Initialise, as colourIn when
 * showing or colourOut when hiding. It can skip the first proportion update so that captured
 * colour is not overwritten straight away.
 */
using UnityEngine;

public class NGUIWidgetToColourTransitionActor : NGUIWidgetColourTransitionActor
{
	[SerializeField]
	private bool dontSetOnInitialise;

	private bool skipNextUpdate;

	public override void Initialise(bool zShow)
	{
		// When the base conditions fail, nothing is captured and the base Initialise is skipped
		// too.
		if (!ConditionsMet())
		{
			return;
		}

		if (zShow)
		{
			SetIn(sprite.color);
		}
		else
		{
			SetOut(sprite.color);
		}

		if (dontSetOnInitialise)
		{
			// The flag is cleared by the next HandleTransitionProportionChange, so exactly one
			// update is dropped.
			skipNextUpdate = true;
		}

		base.Initialise(zShow);
	}

	public void SetIn(Color zIn)
	{
		SetColours(zIn, colourOut);
	}

	public void SetOut(Color zOut)
	{
		SetColours(colourIn, zOut);
	}

	public void SetColours(Color zIn, Color zOut)
	{
		colourIn = zIn;
		colourOut = zOut;
	}

	protected override void HandleTransitionProportionChange(float zProportion)
	{
		if (skipNextUpdate)
		{
			skipNextUpdate = false;
			return;
		}

		base.HandleTransitionProportionChange(zProportion);
	}
}

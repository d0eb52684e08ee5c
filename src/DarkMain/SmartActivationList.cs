/*
 * Stores callbacks, each with a fixed bool argument, and runs them in registration order only when
 * Go receives the mode held in the mode field. Any other mode does nothing.
 */
using System;
using System.Collections.Generic;

public class SmartActivationList
{
	public void RegisterThing(Action<bool> method, bool arg)
	{
		SmartActivationList.MethodPair methodPair = new SmartActivationList.MethodPair();
		methodPair.method = method;
		methodPair.arg = arg;
		this.pairs.Add(methodPair);
	}

	public void Go(eTakePhotoScreenCaptureAreaMode zmode)
	{
		if (zmode == this.mode)
		{
			foreach (SmartActivationList.MethodPair methodPair in this.pairs)
			{
				methodPair.method(methodPair.arg);
			}
		}
	}

	public eTakePhotoScreenCaptureAreaMode mode;

	public List<SmartActivationList.MethodPair> pairs = new List<SmartActivationList.MethodPair>();

	public class MethodPair
	{
		public Action<bool> method;

		public bool arg;
	}
}

/*
 * Holds the tunable flick and tilt settings as one singleton. Each serialized field only supplies
 * a starting value. Start wraps that value in a cheat-backed variable, and every public property
 * reads through its wrapper, so a cheat edit takes effect at once. Flick and tilt variables sit in
 * separate lists, so each group has its own reset cheat. The properties dereference their
 * wrappers, so reading them before Start has run throws a NullReferenceException.
 */
using UnityEngine;
using System.Collections.Generic;

public class FlickVariableStorage
	: SingletonMonoBehaviour<FlickVariableStorage>
{
	#region Flick Properties
	/// <summary>
	/// Each wrapper field pairs with the serialized field under it. The wrapper is created from
	/// that field in RegisterFlickCheats, and the field is not read again after that.
	/// </summary>
	FloatFlickVariable accelerationVar;
	[SerializeField]
	private float acceleration;
	
	FloatFlickVariable flickPositionThresholdVar;
	[SerializeField]
	private float flickPositionThreshold;
	
	FloatFlickVariable absoluteFlickPositionThresholdVar;
	[SerializeField]
	private float absoluteFlickPositionThreshold;
	
	FloatFlickVariable maxSpeedVar;
	[SerializeField]
	private float maxSpeed;
	
	FloatFlickVariable minFlickSpeedVar;
	[SerializeField]
	private float minFlickSpeed;
	
	FloatFlickVariable lerpDurationVar;
	[SerializeField]
	private float lerpDuration;
	
	FloatFlickVariable bottomThresholdVar;
	[SerializeField]
	private float bottomThreshold;
	
	FloatFlickVariable bottomCompresssionFactorVar;
	[SerializeField]
	private float bottomCompresssionFactor;
	
	FloatFlickVariable offScreenYPosVar;
	[SerializeField]
	private float offScreenYPos;
	
	BoolFlickVariable sendEventVar;
	[SerializeField]
	private bool sendEvent;

	BoolFlickVariable testingFlickVar;
	[SerializeField]
	private bool testingFlick;
	
	BoolFlickVariable scaleFPTWithHeightVar;
	[SerializeField]
	private bool scaleFPTWithHeight;

	FloatFlickVariable heightFPTConfiguredAtVar;
	[SerializeField]
	private float heightFPTConfiguredAt;

	BoolFlickVariable turnOffScreenSizeMultVar;
	[SerializeField]
	private bool turnOffScreenSizeMult;

	List<IFlickVariable> allFlickVariables = new List<IFlickVariable>();
	
	/// <summary>
	/// Float properties return the wrapper's scaled value, not the raw slider value.
	/// </summary>
	public float Acceleration
	{ get { return accelerationVar.Value; } }
	
	public float FlickPositionThreshold
	{ get { return flickPositionThresholdVar.Value; } }
	
	public float AbsoluteFlickPositionThreshold
	{ get { return absoluteFlickPositionThresholdVar.Value; } }
	
	public float MaxSpeed
	{ get { return maxSpeedVar.Value; } }
	
	public float MinFlickSpeed
	{ get { return minFlickSpeedVar.Value; } }
	
	public float LerpDuration
	{ get { return lerpDurationVar.Value; } }
	
	public float BottomThreshold
	{ get { return bottomThresholdVar.Value; } }

	public float BottomCompressionFactor
	{ get { return bottomCompresssionFactorVar.Value; } }
	
	public float OffScreenYPos
	{ get { return offScreenYPosVar.Value; } }

	public bool ShouldSendEvent
	{ get { return sendEventVar.Value; } }

	public bool IsTestingFlick
	{ get { return testingFlickVar.Value; } }
	
	public bool ShouldScaleFPTWithHeight
	{ get { return scaleFPTWithHeightVar.Value; } }

	public float HeightFPTConfiguredAt
	{ get { return heightFPTConfiguredAtVar.Value; } }

	public bool TurnOffScreenSizeMult
	{ get { return turnOffScreenSizeMultVar.Value; } }
	#endregion Flick Properties

	#region Tilt Properties
	/// <summary>
	/// Unlike the flick fields, these have code defaults of 0.5 in case the inspector leaves them
	/// unset.
	/// </summary>
	[SerializeField]
	private float comboSpeedContribution = 0.5f;
	FloatFlickVariable comboSpeedContributionVar;
	
	[SerializeField]
	private float comboCentreContribution = 0.5f;
	FloatFlickVariable comboCentreContributionVar;

	List<IFlickVariable> allTiltVariables = new List<IFlickVariable>();

	public float ComboSpeedContribution
	{ get { return comboSpeedContributionVar.Value; } }

	public float ComboCentreContribution
	{ get { return comboCentreContributionVar.Value; } }
	#endregion Tilt Properties

	/// <summary>
	/// Both registrations must finish before any property is read, since every property
	/// dereferences a wrapper created here.
	/// </summary>
	protected void Start()
	{
		RegisterFlickCheats();
		RegisterTiltCheats();
	}

	void RegisterFlickCheats()
	{
		// Slider edits set the raw value, and reads multiply it by the last argument. For example,
		// MaxSpeed below has a 0 to 10 slider and a scale of 1000, so a slider value of 2.5 reads
		// as 2500.
		accelerationVar = new FloatFlickVariable("FlickVar/Acceleration", 
		                                         0.0f, -30.0f, acceleration, 
		                                         1000.0f);
		allFlickVariables.Add(accelerationVar);

		flickPositionThresholdVar = new FloatFlickVariable("FlickVar/FlickPositionThreshold.", 
		                                                   -10.0f, 10.0f, flickPositionThreshold, 
		                                                   100.0f);
		allFlickVariables.Add(flickPositionThresholdVar);

		absoluteFlickPositionThresholdVar = new FloatFlickVariable("FlickVar/AbsoluteFlickPositionThreshold.", 
		                                                           -10.0f, 10.0f, absoluteFlickPositionThreshold, 
		                                                           100.0f);
		allFlickVariables.Add(absoluteFlickPositionThresholdVar);

		maxSpeedVar = new FloatFlickVariable("FlickVar/MaxSpeed", 
		                                     0.0f, 10.0f, maxSpeed, 
		                                     1000.0f);
		allFlickVariables.Add(maxSpeedVar);

		minFlickSpeedVar = new FloatFlickVariable("FlickVar/MinFlickSpeed", 
		                                          -5.0f, 10.0f, minFlickSpeed, 
		                                          1000.0f);
		allFlickVariables.Add(minFlickSpeedVar);

		// A scale of 1 means the slider value is used as is.
		lerpDurationVar = new FloatFlickVariable("FlickVar/How long it takes to get to Max Speed.", 
		                                         0.0f, 10.0f, lerpDuration, 
		                                         1.0f);
		allFlickVariables.Add(lerpDurationVar);

		bottomThresholdVar = new FloatFlickVariable("FlickVar/BouncePositionThreshold", 
		                                            0.0f, 10.0f, bottomThreshold, 
		                                            100.0f);
		allFlickVariables.Add(bottomThresholdVar);

		// The slider spans 0 to 0.5, and with a scale of 1 the factor reads in that same range.
		bottomCompresssionFactorVar = new FloatFlickVariable("FlickVar/BottomCompressionFactor", 
		                                                     0.0f, 0.5f, bottomCompresssionFactor, 
		                                                     1.0f);
		allFlickVariables.Add(bottomCompresssionFactorVar);

		offScreenYPosVar = new FloatFlickVariable("FlickVar/OffscreenConfirmThreshold", 
		                                          0.0f, 10.0f, offScreenYPos, 
		                                          1000.0f);
		allFlickVariables.Add(offScreenYPosVar);

		sendEventVar = new BoolFlickVariable("FlickVar/SendFinishedEvent.", sendEvent);
		allFlickVariables.Add(sendEventVar);

		testingFlickVar = new BoolFlickVariable("FlickVar/TestingFlick.", testingFlick);
		allFlickVariables.Add(testingFlickVar);

		scaleFPTWithHeightVar = new BoolFlickVariable("FlickVar/ScaleFPTWithHeight", scaleFPTWithHeight);
		allFlickVariables.Add(scaleFPTWithHeightVar);

		// With a scale of 1 and a 0 to 2048 slider, this value reads directly as a height.
		heightFPTConfiguredAtVar = new FloatFlickVariable("FlickVar/HeightFPTConfiguredAt", 
		                                                  0f, 2048f, heightFPTConfiguredAt, 
		                                                  1f);
		allFlickVariables.Add(heightFPTConfiguredAtVar);

		turnOffScreenSizeMultVar = new BoolFlickVariable("FlickVar/TurnOffScreenSizeMult.", turnOffScreenSizeMult);
		allFlickVariables.Add(turnOffScreenSizeMultVar);

		
		// One cheat resets every variable in allFlickVariables. Any flick variable not added to
		// that list would keep its cheat-edited value.
		StaticCheatObject.RegisterForCheat ("FlickVar/ResetFlickValues", ResetAndPrintFlickVars, KeyCode.None);
	}

	void RegisterTiltCheats()
	{
		comboSpeedContributionVar = new FloatFlickVariable("FlickVar/Tilt/ComboSpeedContribution", 
		                                                   0f, 3f, comboSpeedContribution, 
		                                                   1f);
		allTiltVariables.Add(comboSpeedContributionVar);
		
		comboCentreContributionVar = new FloatFlickVariable("FlickVar/Tilt/ComboCentreContribution", 
		                                                    0f, 3f, comboCentreContribution, 
		                                                    1f);
		allTiltVariables.Add(comboCentreContributionVar);

		// This cheat resets only the tilt list, so the flick values are left as they are.
		StaticCheatObject.RegisterForCheat ("FlickVar/Tilt/ResetTiltValues", ResetAndPrintTiltVars, KeyCode.None);
	}

	void ResetAndPrintFlickVars()
	{
		ResetAndPrintVars(allFlickVariables);
	}

	void ResetAndPrintTiltVars()
	{
		ResetAndPrintVars(allTiltVariables);
	}

	/// <summary>
	/// For each variable, it appends the name and the value before Reset, then the value after.
	/// GetDebugPrintValue prints the raw stored value, so a float scaled on read shows its unscaled
	/// number. Reset restores the value captured in Start, not any later inspector edit.
	/// </summary>
	void ResetAndPrintVars(List<IFlickVariable> zVars)
	{
		string resetMessage = "FLICK VAR RESET:";
		foreach (IFlickVariable currentFlickVar in zVars)
		{
			resetMessage += "\n " + currentFlickVar.GetDebugPrintName() + " was: " + currentFlickVar.GetDebugPrintValue();
			currentFlickVar.Reset();
			resetMessage += " reset to: " + currentFlickVar.GetDebugPrintValue();
		}
	}
}

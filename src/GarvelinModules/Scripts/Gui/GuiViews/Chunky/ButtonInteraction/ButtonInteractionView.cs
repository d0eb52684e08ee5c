/*
 * Drives a target object manager from a button's held-down state. Start registers the view with
 * the nearest GuiRootObjectView above it, and OnDestroy unregisters it. BeforeFirstRefresh caches
 * the PRESSED transition's targets from the chosen profile, and each RefreshView passes
 * IsBeingHeldDown in as the transition flag.
 */
using UnityEngine;
using Object = System.Object;
using System.Collections.Generic;
using System;

public class ButtonInteractionView : MonoBehaviour
{
	public enum eInteractionType
	{
		RELEASED,
		PRESSED
	}

	private GuiAbstractButtonView 	buttonView;

	public List<ProfileInfo>		profileInfo	{ get { return ButtonInteractionProfileHelper.GetProfileInfoList(); } }
	public string 					chosenProfile;

	[SerializeField] public ButtonInteractionTargetObjectManager targetObjectManager = new ButtonInteractionTargetObjectManager();

	/// <summary>
	/// ButtonInteractionToggleView overrides this to false.
	/// </summary>
	public virtual bool AutoUpdate
	{
		get
		{
			return true;
		}
	}

	public GuiAbstractButtonView ButtonView
	{
		get
		{
			if ( buttonView == null )
			{
				buttonView = GetComponent<GuiAbstractButtonView>();
			}
			
			return buttonView;
		}
	}

	public virtual void BeforeFirstRefresh()
	{
		if ( buttonView == null )
		{
			buttonView = GetComponent<GuiAbstractButtonView>();
		}
		
		ButtonInteractionProfileData profileData = ButtonInteractionProfileHelper.GetProfile( chosenProfile );

		// The chosen profile needs a PRESSED transition for data to be non-null here.
		TransitionData data = profileData.transitionList.Find( x => x.type == TransitionData.eTransitionType.PRESSED );
		targetObjectManager.BeforeFirstRefresh( data.targetList );
	}

	public void RefreshView()
	{
		bool isPressed = ButtonView.IsBeingHeldDown;
		targetObjectManager.Refresh( isPressed );
	}

	protected void Start()
 	{
		GuiRootObjectView rootObject = this.GetComponentOnParent<GuiRootObjectView>( false );
		if ( rootObject == null )
		{
			return;
		}
		rootObject.RegisterButtonInteractionView( this );
	}

	protected void OnDestroy()
	{
		GuiRootObjectView rootObject = this.GetComponentOnParent<GuiRootObjectView>( false );
		if ( rootObject == null )
		{
			return;
		}
		rootObject.UnregisterButtonInteractionView( this );
	}

	protected void OnDisable()
	{
		// Resetting only mid-transition leaves settled targets alone and puts the state back to
		// OUT, so re-enabling never resumes a half-finished lerp.
		if ( targetObjectManager.IsTransitioning() == true )
		{
			targetObjectManager.ResetTargetObjects();
		}
	}
}

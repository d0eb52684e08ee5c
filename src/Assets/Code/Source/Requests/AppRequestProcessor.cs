/*
 * Handles app lifecycle requests by forwarding each to the controller or worker responsible, with
 * pause and resume handled as no-ops.
 */
using UnityEngine;


public class AppRequestProcessor : RequestProcessor {
	public AppRequestProcessor() {
	}

	public void ProcessRequest( StartAppRequest zR ) {
		SystemInterface.UgcController.LoadUGCState();

		SystemInterface.TelemetryWorker.SendClientStartedEvent();
	}

	public void ProcessRequest( PauseAppRequest zR ) {
	}

	public void ProcessRequest( ResumeAppRequest zR ) {
	}

	public void ProcessRequest( LoadUGCAppRequest zR ) {
		SystemInterface.UgcController.LoadUGCState();
	}

	/// <summary>
	/// ActivityController.PostLoad receives the party game flag first; when it is set, the game is
	/// ended and camera effect and intent are both reset to NONE before the image container and
	/// pass-play workers run their own post-load steps.
	/// </summary>
	public void ProcessRequest( PostLoadAppRequest zR ) {
		SystemInterface.ActivityController.PostLoad( zR.IsInPartyGame );
		if ( zR.IsInPartyGame ) {
			SystemInterface.PartyGameController.EndGame();
			SystemInterface.CameraController.ChooseCameraEffect( eCameraEffect.NONE );
			SystemInterface.CameraController.SetCameraIntent( eCameraIntent.NONE );
		}
		SystemInterface.AppImageContainerController.PostLoad();

		SystemInterface.PassPlayWorker.PostLoad();
	}
	
	public void ProcessRequest( SerialiseStateAppRequest zR ) {
		SystemInterface.UgcController.PreSerialisation();
		SystemInterface.PassPlayController.PreSerialisation();
		SystemInterface.AppImageContainerController.PreSerialisation();
	}

	/// <summary>
	/// A normal quit goes through the console connectivity worker, whereas ForceQuitAppRequest
	/// calls Application.Quit directly.
	/// </summary>
	public void ProcessRequest( QuitAppRequest zR ) {
		SystemInterface.ConsoleConnectivityWorker.Quit();
	}

	public void ProcessRequest( ForceQuitAppRequest zR ) {
		Application.Quit();
	}

	public void ProcessRequest( SendAppToBackgroundRequest zR ) {
		AppControlPlugin.MoveAppToBackground();
	}
}

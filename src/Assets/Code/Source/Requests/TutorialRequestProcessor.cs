/// <summary>
/// Forwards tutorial requests to the tutorial controller: set a given active tutorial type, or go
/// back to the previous one.
/// </summary>
public class TutorialRequestProcessor : RequestProcessor {
	public TutorialRequestProcessor() {
	}

	public void ProcessRequest( ChangeActiveTutorialTypeRequest zR ) {
		SystemInterface.TutorialController.SetActiveTutorialType( zR.TutorialType );
	}

	public void ProcessRequest( ChangeActiveTutorialTypeToPreviousRequest zR ) {
		SystemInterface.TutorialController.SetActiveTutorialTypeToPrevious();
	}
}

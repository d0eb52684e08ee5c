/// <summary>
/// Sets the portrait photo screen's mode and clears the local player's portrait when entering.
/// </summary>
public class ProfilePortraitPhotoScreenRequestProcessor : RequestProcessor
{
    public ProfilePortraitPhotoScreenRequestProcessor()
    {
    }
    public void ProcessRequest(ProfilePortraitPhotoScreenChangeModeRequest zR)
    {
        SystemInterface.GuiController.Screens.ProfilePortraitPhotoScreenController.SetScreenMode( zR.Mode );
        
        // Only ENTER clears the portrait, after the mode is set, and the player id is read from
        // the party game state.
        if ( zR.Mode == ProfilePortraitPhotoScreenState.eMode.ENTER )
        {
            SystemInterface.PartyGameController.ClearPlayerPortrait( SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.LocalPlayerId );
        }
    }
}

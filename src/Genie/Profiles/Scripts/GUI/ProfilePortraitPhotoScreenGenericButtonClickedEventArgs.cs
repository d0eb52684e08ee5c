/*
 * Button-click input event carrying which photo-screen button was pressed; the relayer creates one
 * per click and its handshake passes it to the handler.
 */
using UnityEngine;

public class ProfilePortraitPhotoScreenGenericButtonClickedEventArgs : ProfilePortraitPhotoScreenUserInputEventArgs
{
    public ProfilePortraitPhotoScreenGenericButtonClickedEventArgs(eProfilePortraitPhotoScreenButtonType zType)
    {
        Type = zType;
    }

    public eProfilePortraitPhotoScreenButtonType Type { get; private set; }

    public override void PerformInputHandlerHandshake(ProfilePortraitPhotoScreenInputHandler zHandler)
    {
        zHandler.HandleEvent(this);
    }
}

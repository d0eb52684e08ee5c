/*
 * Drives the profile-creation screens through a fixed sequence: START, SET_CARD, SET_PHOTO,
 * SET_NAME, COMPLETE. GetNextScreenRequest advances one step with Next and builds the screen
 * change for the step reached. For the photo step it picks the intro transition and screen setup
 * from whether the local player already has a portrait texture. IsMoreAdvanced compares two steps
 * by their place in the sequence. All methods are static and read the StateManager and
 * texture-provider singletons.
 */
using System;

using XmlData;

public class ProfileFlowHelper
{
    public ProfileFlowHelper()
    {
    }

    public static GuiChangeScreenRequest GetNextScreenRequest(PartyGameState.ePartyGameProfileCreationState zFromState)
    {
        // The request is for the step after zFromState, not for zFromState itself. For example,
        // from SET_CARD it builds the photo screen request.
        PartyGameState.ePartyGameProfileCreationState next = Next(zFromState);

        switch (next)
        {
        // Any step without its own case goes to card entry. This covers SET_CARD reached from
        // START, and START reached from an unlisted value.
        default:
            return new GuiChangeScreenRequest(eGuiScreenType.CARD_ENTRY,
                eGuiScreenTransitionType.STANDARD_VANILLA,
                eGuiScreenTransitionType.STANDARD_VANILLA,
                new CardEntryScreenInitialConfiguration(),
                GuiChangeScreenRequest.eChangePriority.NORMAL);

        case PartyGameState.ePartyGameProfileCreationState.SET_PHOTO:

            eGuiScreenTransitionType intro = eGuiScreenTransitionType.PROFILE_PORTRAIT_FEED_INTRO_FROM_CARD_ENTRY_FLOW;
            // An existing portrait picks the polaroid intro; otherwise the feed intro is used.
            if (PlayerHasPortrait())
            {
                intro = eGuiScreenTransitionType.PROFILE_PORTRAIT_POLAROID_INTRO_FROM_CARD_ENTRY_FLOW;
            }

            ProfilePortraitPhotoScreenInitialConfiguration config = PhotoScreenInitialConfig();

            return new GuiChangeScreenRequest(eGuiScreenType.PROFILE_PORTRAIT_PHOTO,
                eGuiScreenTransitionType.CARD_ENTRY_OUTRO_TO_PROFILE_PORTRAIT_FEED_FLOW,
                intro,
                config,
                GuiChangeScreenRequest.eChangePriority.NORMAL);

        case PartyGameState.ePartyGameProfileCreationState.SET_NAME:
            return new GuiChangeScreenRequest(eGuiScreenType.NAME_ENTRY,
                eGuiScreenTransitionType.PROFILE_PORTRAIT_OUTRO_TO_NAME_ENTRY_PROFILE_FLOW,
                eGuiScreenTransitionType.NAME_ENTRY_INTRO_FROM_TAKE_PHOTO_PROFILE_FLOW,
                NameEntryScreenInitialConfiguration.nothing,
                GuiChangeScreenRequest.eChangePriority.NORMAL);

        // COMPLETE is reached from SET_NAME and from COMPLETE itself, so repeated calls at the end
        // keep returning the confirm screen.
        case PartyGameState.ePartyGameProfileCreationState.COMPLETE:
            return new GuiChangeScreenRequest(eGuiScreenType.CONFIRM_PROFILE,
                eGuiScreenTransitionType.NAME_ENTRY_OUTRO_TO_CONFIRM_PROFILE_FLOW,
                eGuiScreenTransitionType.CONFIRM_PROFILE_INTRO_FROM_NAME_ENTRY_PROFILE_FLOW,
                ConfirmProfileScreenInitialConfiguration.nothing,
                GuiChangeScreenRequest.eChangePriority.NORMAL);
        }
    }

    public static PartyGameState.ePartyGameProfileCreationState Next(PartyGameState.ePartyGameProfileCreationState zState)
    {
        switch (zState)
        {
        // Any value outside the listed steps restarts at START.
        default:
            return PartyGameState.ePartyGameProfileCreationState.START;

        case PartyGameState.ePartyGameProfileCreationState.START:
            return PartyGameState.ePartyGameProfileCreationState.SET_CARD;

        case PartyGameState.ePartyGameProfileCreationState.SET_CARD:
            return PartyGameState.ePartyGameProfileCreationState.SET_PHOTO;

        case PartyGameState.ePartyGameProfileCreationState.SET_PHOTO:
            return PartyGameState.ePartyGameProfileCreationState.SET_NAME;

        case PartyGameState.ePartyGameProfileCreationState.SET_NAME:
            return PartyGameState.ePartyGameProfileCreationState.COMPLETE;

        case PartyGameState.ePartyGameProfileCreationState.COMPLETE:
            // COMPLETE is terminal and maps to itself.
            return PartyGameState.ePartyGameProfileCreationState.COMPLETE;

        }
    }

    public static bool IsMoreAdvanced(PartyGameState.ePartyGameProfileCreationState stateA, PartyGameState.ePartyGameProfileCreationState stateB)
    {
        // True only when stateA comes strictly later than stateB. Equal steps give false, as does
        // any stateA not listed, such as START. Example: (SET_PHOTO, SET_CARD) is true and
        // (SET_CARD, SET_PHOTO) is false.
        if (stateA == stateB)
        {
            return false;
        }

        switch (stateA)
        {
        default:
            break;

        case PartyGameState.ePartyGameProfileCreationState.COMPLETE:
            // COMPLETE is ahead of every other value, including ones outside the sequence.
            return true;

        case  PartyGameState.ePartyGameProfileCreationState.SET_NAME:
            switch (stateB)
            {
                case PartyGameState.ePartyGameProfileCreationState.START:
                case PartyGameState.ePartyGameProfileCreationState.SET_CARD:
                case PartyGameState.ePartyGameProfileCreationState.SET_PHOTO:
                    return true;
                default:
                    break;
            }
            break;

        case PartyGameState.ePartyGameProfileCreationState.SET_PHOTO:
            switch (stateB)
            {
            case PartyGameState.ePartyGameProfileCreationState.START:
            case PartyGameState.ePartyGameProfileCreationState.SET_CARD:
                return true;
            default:
                break;
            }
            break;

        case PartyGameState.ePartyGameProfileCreationState.SET_CARD:
            switch (stateB)
            {
            case PartyGameState.ePartyGameProfileCreationState.START:
                return true;
            default:
                break;
            }
            break;
        }

        return false;
    }

    public static bool PlayerHasPortrait()
    {
        StateManager sm = SingletonMonoBehaviour<StateManager>.Instance;

        bool bThisValueShouldAlwaysBeTrue = true;

        // The chain needs a local player entry with a portrait object; both must be non-null.
        string imageId = sm.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer().PlayerPortrait.TextureId;
        bool idIsValid = !String.IsNullOrEmpty(imageId);
        bool textureExists = SingletonMonoBehaviour<DebugTextureProvider>.Instance.HasTexture(imageId);

        // True only for a non-empty texture id that the texture provider also holds.
        return (idIsValid && textureExists == bThisValueShouldAlwaysBeTrue);
    }

    public static ProfilePortraitPhotoScreenInitialConfiguration PhotoScreenInitialConfig()
    {
        // Uses the same test as the intro choice in GetNextScreenRequest, so the photo screen's
        // setup matches the transition picked for it.
        if (PlayerHasPortrait())
        {
            return ProfilePortraitPhotoScreenInitialConfiguration.PortraitExists;
        }

        return ProfilePortraitPhotoScreenInitialConfiguration.PortraitDoesNotExist;
    }
}

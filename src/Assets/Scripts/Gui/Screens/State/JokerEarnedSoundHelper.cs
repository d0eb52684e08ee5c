/// <summary>
/// Chooses sound events for the joker animation based on the scenario currently stored in the party
/// game state, reached through the StateManager singleton. Each method maps scenarios either onto a
/// surface material or onto a scenario-specific sound. Any scenario a method does not list falls
/// through to that method's default branch.
/// </summary>
public static class JokerEarnedSoundHelper
{
    public static SoundEvent.eSoundEvent GetJokerSlideInSound()
    {
        // The scenario is read fresh on every call, so the result follows the scenario at the
        // moment the sound is requested.
        Scenario.eScenarioType scenarioType = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentScenario;

        switch( scenarioType )
        {
            case Scenario.eScenarioType.HOME:
            case Scenario.eScenarioType.INTO_THE_WILD:
            case Scenario.eScenarioType.CREATIVITY:
            // The default case shares the wood branch, so scenarios not listed here, such as
            // CRIME, FEAR and ROCK, also get the wood slide-in sound. TRAVEL, by contrast, lands
            // in the formica branch below.
            default:
                return SoundEvent.eSoundEvent.PLAY_JOKER_SLIDE_IN_WOOD;
            case Scenario.eScenarioType.BACK_TO_SCHOOL:
            case Scenario.eScenarioType.TRAVEL:
            case Scenario.eScenarioType.FUNFAIR:
            case Scenario.eScenarioType.HOME_LIFE:
                return SoundEvent.eSoundEvent.PLAY_JOKER_SLIDE_IN_FORMICA;
            case Scenario.eScenarioType.LOVE:
                return SoundEvent.eSoundEvent.PLAY_JOKER_SLIDE_IN_FABRIC;
        }
    }

    public static SoundEvent.eSoundEvent GetJokerSlideOutSound()
    {
        Scenario.eScenarioType scenarioType = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentScenario;

        switch( scenarioType )
        {
            case Scenario.eScenarioType.HOME:
            // Any scenario outside the listed cases falls back to the home variant.
            default:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_HOME;
            case Scenario.eScenarioType.CREATIVITY:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_CREATIVE;
            case Scenario.eScenarioType.CRIME:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_CRIME;
            case Scenario.eScenarioType.FEAR:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_FEAR;
            case Scenario.eScenarioType.INTO_THE_WILD:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_WILD;
            case Scenario.eScenarioType.ROCK:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_GOINGOUT;
            case Scenario.eScenarioType.BACK_TO_SCHOOL:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_SCHOOL;
            case Scenario.eScenarioType.FUNFAIR:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_FUN;
            case Scenario.eScenarioType.HOME_LIFE:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_FAMILY;
            case Scenario.eScenarioType.TRAVEL:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_TRAVEL;
            case Scenario.eScenarioType.LOVE:
                return SoundEvent.eSoundEvent.PLAY_JOKER_ADDED_LOVE;
        }
    }

    /// <summary>
    /// Returns the slide-out surface sound, grouped by the same scenarios as GetJokerSlideInSound.
    /// HOME, INTO_THE_WILD, CREATIVITY and any unlisted scenario get wood; BACK_TO_SCHOOL, TRAVEL,
    /// FUNFAIR and HOME_LIFE get formica; LOVE gets fabric. When adding a scenario, keep these two
    /// groupings in step.
    /// </summary>
    public static SoundEvent.eSoundEvent GetJokerAddedSound()
    {
        Scenario.eScenarioType scenarioType = SingletonMonoBehaviour<StateManager>.Instance.AppState.PartyGameState.CurrentScenario;

        switch( scenarioType )
        {
            case Scenario.eScenarioType.HOME:
            case Scenario.eScenarioType.INTO_THE_WILD:
            case Scenario.eScenarioType.CREATIVITY:
            default:
                return SoundEvent.eSoundEvent.PLAY_JOKER_SLIDE_OUT_WOOD;
            case Scenario.eScenarioType.BACK_TO_SCHOOL:
            case Scenario.eScenarioType.TRAVEL:
            case Scenario.eScenarioType.FUNFAIR:
            case Scenario.eScenarioType.HOME_LIFE:
                return SoundEvent.eSoundEvent.PLAY_JOKER_SLIDE_OUT_FORMICA;
            case Scenario.eScenarioType.LOVE:
                return SoundEvent.eSoundEvent.PLAY_JOKER_SLIDE_OUT_FABRIC;
        }
    }
}

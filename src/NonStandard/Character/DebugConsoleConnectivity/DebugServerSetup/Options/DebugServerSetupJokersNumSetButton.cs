/*
 * Ties one joker-count input field to a field of the setup view's shared config. Submitting text
 * writes the parsed number into the config, and the view's LoadSetup event writes the config value
 * back into the field. The serialized type chooses which of the two counts this instance edits.
 */
using UnityEngine;

public class DebugServerSetupJokersNumSetButton : MonoBehaviour
{
    [SerializeField]
    private eInputFieldType type;

    [SerializeField]
    protected DebugServerSetupAreaView setupView;

    [SerializeField]
    private GuiInputFieldView inputField;

    /// <summary>
    /// Chooses which config count this field edits; each value maps to the same config property in
    /// both handlers.
    /// </summary>
    private enum eInputFieldType
    {
        NUM_STARTING_JOKERS,
        NUM_JOKERS_PER
    }

    private void Awake()
    {
        inputField.FieldSubmittedEvent.RegisterListener(HandleStartingNumJokers);
        setupView.LoadSetup.RegisterListener(HandleLoadSetup);
    }

    private void HandleStartingNumJokers(GuiInputFieldEventArgs zE)
    {
        switch (type)
        {
            case eInputFieldType.NUM_JOKERS_PER:
                // The entered text must be an integer string: int.Parse turns "5" into 5 and
                // throws a FormatException on empty or non-numeric text.
                setupView.setupConfig.NumJokersPerScenario = int.Parse(zE.EnteredText);
                break;
            case eInputFieldType.NUM_STARTING_JOKERS:
                setupView.setupConfig.NumStartingJokers = int.Parse(zE.EnteredText);
                break;
        }
    }

    private void HandleLoadSetup()
    {
        switch (type)
        {
            case eInputFieldType.NUM_JOKERS_PER:
                inputField.value = setupView.setupConfig.NumJokersPerScenario.ToString();
                break;
            case eInputFieldType.NUM_STARTING_JOKERS:
                inputField.value = setupView.setupConfig.NumStartingJokers.ToString();
                break;
        }
    }
}

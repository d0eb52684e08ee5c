/*
 * Instant step that writes the local player's name from the party game's current player details
 * onto the serialized label.
 */
using UnityEngine;

public class NameEntryScreenFinalNameLabelSequenceStep : InstantEventSequenceStep
{
    [SerializeField]
    private UILabel nameLabel;

    protected override void Trigger()
    {
        PlayerDetailState player = StateManager.Instance.AppState.PartyGameState.CurrentPlayerDetailsState.GetLocalPlayer();
        string playerName = player.Name;
        nameLabel.text = playerName;
    }

    #region Inspector Helper Implementations

    public override string GenerateInspectorDisplayMessage()
    {
        return "SetName On : " + nameLabel.name;
    }

    #endregion
}
